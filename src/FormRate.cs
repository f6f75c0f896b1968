/*
 * A rating prompt. RateIt opens the store page, saves the rated flag in PlayerPrefs and closes,
 * while btnCloseClick only closes. Both play UI sound 2 first.
 */
using UnityEngine;

public class FormRate : FormBase {

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    //==========================
    //Button rate app
    //==========================
    public void RateIt()
    {
        GameManager.instance.soundUI.PlayListSoundUi(2);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.belrarel.dragonherobattle");
        PlayerPrefs.SetInt("rated", 1);
        Close();
    }

    public void btnCloseClick()
    {
        GameManager.instance.soundUI.PlayListSoundUi(2);
        Close();
    }
}
