/*
 * Shows one of three tutorial clips chosen by indexVideo, each with its own caption and animation.
 * The skip button appears after 2 seconds, and skipping restores the game state tied to that clip
 * before closing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FormTutorial : FormBase {

    public int indexVideo;

    public Text txt_infor;
    public Button btnSkip;
    public Animator anim;

    public override void Open()
    {
        base.Open();
        switch (indexVideo)
        {
            case 0:
                txt_infor.text = "TAP To Perform Melee Attack";
                anim.Play("tut1");
                break;
            case 1:
                txt_infor.text = "Tap To Buy Transform Heroes";
                anim.Play("tut2");
                break;
            case 2:
                txt_infor.text = "Tap To Transform Hero";
                anim.Play("tut3");
                break;
        }
        // Close hides the skip button, so every Open runs this delay again.
        StartCoroutine(IEDelayShowBtnSkip());
    }

    IEnumerator IEDelayShowBtnSkip()
    {
        yield return new WaitForSeconds(2f);
        btnSkip.gameObject.SetActive(true);
    }

    public void Skip()
    {
        // Clip 0 re-enables the player's collider and clears isChangeMap, which ShowNotEnoughMana
        // set when it opened the clip. Clip 2 lets the game start.
        if(indexVideo == 0)
        {
            GameView.instance.playerView.capsulecoll.enabled = true;
            GameView.instance.isChangeMap = false;
        }
        else if (indexVideo == 2)
        {
            GameManager.instance.isStartGaming = true;
        }
        Close();
    }

    public void ClosePanel()
    {
        // Taps on the panel do nothing until the skip button has appeared.
        if (btnSkip.gameObject.activeInHierarchy)
        {
            Skip();
        }
    }

    public override void Close()
    {
        btnSkip.gameObject.SetActive(false);
        base.Close();
    }
}
