/*
 * Promotion form filled by CC_Interface when opened; tapping download reports the click, grants
 * DownloadRewardCoins gold, plays UI sound 6 and closes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FormDownload: FormBase
{
    public Text txt_nameGame;

    public Image img_Push;

    public override void Open()
    {
        // Filled before base.Open so the form appears with its content.
        CC_Interface.Current.EnablePushPopup(txt_nameGame, img_Push);
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public void OnclickDownload()
    {
        CC_Interface.Current.ClickDownloadGame();
        ConfigManager.instance.Gold += CC_Interface.Current.DownloadRewardCoins;
        GameManager.instance.soundUI.PlayListSoundUi(6);
        Close();
    }

}
