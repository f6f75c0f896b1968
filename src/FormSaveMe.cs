/*
 * Offers a revive through a ten-second countdown that ends the game unless the player pays gems or
 * watches a rewarded video. Each Open raises the gem price by gold_Add and counts the offer in
 * countSave. pauseRun freezes the countdown while an ad or the shop is shown, and
 * PopupInfor.OnClickOk clears it after a revive.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FormSaveMe : FormBase {

    GameManager gameManager;
    ConfigManager configManager;
    public Sprite[] sprBtn;
    public Image img_btnFreeCoin;
    public Text txt_Count, txt_costCoins, txt_GemYouHave;
    public GameObject txt_NotEnoughCoins;

    public int countSave;

    int goldReborn;
    public int gold_Add;

    public bool pauseRun;
    int count;

	protected override void Awake () {
        base.Awake();
    }

	protected override void Start () {
        base.Start();
    }

	
	public override void Open () {
        base.Open();
        if (gameManager == null)
        {
            gameManager = GameManager.instance;
        }

        if(configManager == null)
        {
            configManager = ConfigManager.instance;
        }
        txt_Count.text = "10";
        // countSave is still 0 on the first offer, which shows sprBtn[1]. Later offers show
        // sprBtn[0].
        img_btnFreeCoin.overrideSprite = (countSave == 0) ? sprBtn[1]: sprBtn[0];
        countSave++;
        txt_GemYouHave.text = "You have " + configManager.Gem;
        // The price builds up across offers. For example, gold_Add 50 gives 50, then 100, then
        // 150.
        goldReborn += gold_Add;
        txt_costCoins.text = "-" + goldReborn;
        StartCoroutine("IESaveMe");
    }

    /// <summary>
    /// Counts from 10 down to 0 at one per second, playing a tick each time. While paused it waits
    /// frame by frame without counting. At 0 it ends the game and closes.
    /// </summary>
    IEnumerator IESaveMe()
    {
        count = 10;
        while (count > 0)
        {
            if (!pauseRun)
            {
                count--;
                gameManager.soundUI.PlayListSoundUi(3);
                txt_Count.text = string.Empty + count;
                yield return new WaitForSeconds(1);
            }
            else
            {
                yield return null;
            }
        }
        gameManager.EndGame();
        Close();
    }

    public void BtnWatchVideo()
    {
        // The video is offered only on the first offer and only while more than 2 seconds remain.
        if(countSave == 1 && count > 2)
        {
            gameManager.soundUI.PlayListSoundUi(2);
            if (GoogleMobileAd.IsRewardedVideoReady)
            {
                pauseRun = true;
                CC_Interface.Current.ShowVideoAd(2);
                StopCoroutine(IESaveMe());
            }
        }
    }


    public void BtnBuyReborn()
    {
        GameManager.instance.soundUI.PlayListSoundUi(2);
        if (configManager.Gem >= goldReborn)
        {
            configManager.Gem -= goldReborn;

            string itemName = "buyReborn_Usesgem_" + goldReborn.ToString();
            CC_Interface.Current.SpendVirtualCurrency(itemName);

            // Stopping by name matches how Open started the countdown.
            StopCoroutine("IESaveMe");
            gameManager.UpdateGold();
            gameManager.RebornHero();
        }
        else
        {
            // When the player lacks the gems, this shows the warning and replays its animation
            // only if it is not already showing. It then pauses the countdown and opens the shop
            // on tab 1.
            if (!txt_NotEnoughCoins.gameObject.activeInHierarchy)
            {
                txt_NotEnoughCoins.SetActive(true);
                txt_NotEnoughCoins.GetComponent<Animator>().Play("notEnoughCoin");
            }
            pauseRun = true;
            gameManager.formShops.indexOpenTab = 1;
            gameManager.formShops.Open();
        }

    }

    public override void Close()
    {
        base.Close();
    }
}
