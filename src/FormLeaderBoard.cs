/*
 * Leaderboard screen with a bottom slide animation, where Escape or the close button return to the
 * home form only once the form is fully visible.
 */
using UnityEngine;
using UnityEngine.UI;
using Core.Util;

public class FormLeaderBoard : FormBase {

    public GeAnimBottom animBottom;



	public override void Open()
    {      
        animBottom.MoveIn();
    
		base.Open();
      
    }
	
	// Update is called once per frame
	protected override void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Close();
		}
        base.Update();
	}

    public override void Close()
    {
        // A form that is still fading ignores close requests, so a press during the fade does
        // nothing.
        if (cgForm.alpha == 1)
        {
            UIManager.instance.PlaySoundClick();
            animBottom.MoveOut();
            UIManager.instance.formHome.Open();
            base.Close();
		}
    }



    public void CloseForm()
    {
        Close();
    }

}
