/*
 * The base for yes/no/ok popups. Yes and No pass the answer to onAnswer when it is set, and every
 * button ends in Close, which subclasses can override. isOpened follows Open and Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBase : BaseGameObject
{
    #region Variable
    public delegate void OnAnswer(bool isYes);

    public Text txtInfor;
    public Button btnYes;
    public Button btnNo;
    public Button btnOk;

    public bool isOpened;

    /// <summary>
    /// If onAnswer is left null, the buttons only close the popup.
    /// </summary>
    public OnAnswer onAnswer;

    public bool isSuccess;    
    #endregion Variable
    #region Method

    public virtual void OnClickYes()
    {
        if (onAnswer != null)
        {
            onAnswer(true);
        }

        Close();
    }

    public virtual void OnClickNo()
    {
        if (onAnswer != null)
        {
            onAnswer(false);
        }

        Close();
    }

    public virtual void OnClickOk()
    {
        Close();
    }

    public virtual void Close()
    {
        isOpened = false;
        gameObject.SetActive(false);
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
        isOpened = true;
    }
    #endregion
}
