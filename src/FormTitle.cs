/*
 * Shows one of three title animations chosen by idTitle: 0 for start, 1 for win, 2 for lose. Any
 * other value shows none.
 */
using UnityEngine;
using Gameplay;

public class FormTitle : FormBase {
    public Animator m_TitleStart, m_TitleLose, m_TitleWin;
    public int idTitle;

    public override void Open()
    {
        base.Open();

        switch (idTitle)
        {
            case 0:
                m_TitleStart.gameObject.SetActive(true);
                m_TitleStart.Play("MoveTitle");
                break;
            case 1:
                m_TitleWin.gameObject.SetActive(true);
                m_TitleWin.Play("movewin");
                break;
            case 2:
                m_TitleLose.gameObject.SetActive(true);
                m_TitleLose.Play("aniLose");
                break;

        }
    }

    public override void Close()
    {
        // Hiding all three here means the next Open shows only the title it picks.
        m_TitleStart.gameObject.SetActive(false);
        m_TitleWin.gameObject.SetActive(false);
        m_TitleLose.gameObject.SetActive(false);
        base.Close();
    }
}
