/*
 * A gift popup with two layouts. A reward gift shows title sprite 0 and puts the coin, bean and KC
 * amounts in lstTextGift slots 0 to 2. A daily gift only switches to title sprite 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Core.Model;

public class PopupGift : PopupBase {

    public bool isGiftDaily;

    public int countGift;

    public Image img_title;
    public GameObject lstGift_3;
    public Text[] lstTextGift;
    public Image[] lstImgGift;
    public Sprite[] lstSprTitle;

    public int giftCoins, giftKC, giftBeans;

    public override void Open()
    {
        base.Open();
        Singleton<SoundOnMenu>.Instance.PlaySound(Singleton<SoundOnMenu>.Instance.lstSoundUI[8]);
        if (!isGiftDaily)
        {
            img_title.overrideSprite = lstSprTitle[0];
            lstGift_3.SetActive(true);
            lstTextGift[0].text = "+" + giftCoins.ToString();
            lstTextGift[1].text = "+" + giftBeans.ToString();
            lstTextGift[2].text = "+" + giftKC.ToString();
        }
        else
        {
            img_title.overrideSprite = lstSprTitle[1];
        }
    }

    public override void Close()
    {
        // The click sound requires UIManager.instance.
        UIManager.instance.PlaySoundClick();
        base.Close();
    }
}
