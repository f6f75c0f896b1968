/*
 * Acts as the shared entry point, reached through Current, for rewarded and interstitial ads,
 * in-app purchases, cross-promotion icons, a download-push popup, purchase restore and analytics
 * events. A rewarded video is started with ShowVideoAd, which remembers the reward id.
 * HandlerCloseVideo then grants that reward only if OnRewardAdcallback has set the success flag
 * since the last close, and otherwise takes the failure path. Purchases work the same way:
 * PurchaseItem stores the item index and asks the store for a product, and the store's finish
 * event, subscribed in Awake, routes back to the success or error handler, which reads that stored
 * index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CC_Interface : MonoBehaviour {
	/// <summary>
	/// Set by the first instance to wake; any later instance destroys its own GameObject in Awake.
	/// </summary>
	public static CC_Interface Current;

	/// <summary>
	/// Index passed to the latest PurchaseItem call, overwritten by each call and read by both
	/// purchase callbacks.
	/// </summary>
	int ItemId;
	/// <summary>
	/// Reward type chosen by the latest ShowVideoAd call, read when the video closes or fails.
	/// </summary>
	int RewardId;
	#region Reward
	public int DownloadRewardCoins = 5000;
	public int RewardDiamond = 10;
	#endregion
	public float propo_sale;
	public int saleEnable;
    #region cross-promotion
    private string UrlMoreGame;
	private string UrlIconMoreGame;
	private bool isbuy;
	/// <summary>
	/// Parallel lists: one index picks an app link and its icon link, so linkIcon needs at least as
	/// many entries as linkApp.
	/// </summary>
	public List<string> linkApp = new List<string>();
	public List<string> linkIcon = new List<string>();
	public Image IconObj;
	#endregion
	#region push
	public GameObject PushPopup;
	public Text PushText;
	public int PushEnable;
	public string nameAppPush, linkAppPush, linkIconPush;
	public Image iconPushImg;
	#endregion

	#region Remote Config
	public bool isCheckedVideo;
	/// <summary>
	/// Set by OnRewardAdcallback and cleared by HandlerCloseVideo once the reward is given.
	/// </summary>
	public bool isSuccessWatchVideo;
	public float timeToWatchSpin;
	public float timeToWatchFree;
	public float timeShopCoin;
	public float timeShopBeans;
	public float timePlay;
	public float levelAddMoreDame;
	public float multiMoreDame;
	public float multiMoreHealth;
	#endregion

	#region back door
	private void Awake() {
		// Only the first instance subscribes to the purchase and Remote Settings events; a
		// duplicate is destroyed at once, so the handlers are never registered twice from this
		// path.
		if (Current) { DestroyImmediate(gameObject); } else { Current = this; UM_InAppPurchaseManager.Client.OnPurchaseFinished += HandlePurchaseFinished;
		RemoteSettings.Updated += new RemoteSettings.UpdatedEventHandler(HandleRemoteUpdate); }
	}

	/// <summary>
	/// Copies remote values into the public fields each time Remote Settings reports an update; a
	/// missing key yields the default 0. Several keys differ from the field names (timeShopBean,
	/// multimoredame, levelmoredame), so a rename here must match the keys on the server.
	/// </summary>
	private void HandleRemoteUpdate() {
		timeToWatchSpin = RemoteSettings.GetFloat("timeToWatchSpin");
		timeToWatchFree = RemoteSettings.GetFloat("timeToWatchFree");
		timeShopCoin = RemoteSettings.GetFloat("timeShopCoin");
		timeShopBeans = RemoteSettings.GetFloat("timeShopBean");
		timePlay = RemoteSettings.GetFloat("timePlay");
		multiMoreDame = RemoteSettings.GetFloat("multimoredame");
		levelAddMoreDame = RemoteSettings.GetFloat("levelmoredame");
		multiMoreHealth = RemoteSettings.GetFloat("multiMoreHealth");
	}
	#endregion

	/// <summary>
	/// Shows the video ad.
	/// </summary>
	public void ShowVideoAd(int id) {
		// Stored before the ad starts because the close and failure callbacks read it to decide
		// what to grant.
		this.RewardId = id;
		CC_Ad.Current.ShowVideo();
	}

	public void HandlerCloseVideo() {
		// The flag is cleared first, so a later close without a finished video does not grant the
		// reward again.
		if (isSuccessWatchVideo) {
			isSuccessWatchVideo = false;

			// Ids 0, 3, 5, 8, 9 and 10 go straight to ConfigManager; the other ids are handled
			// here, and unknown ids grant nothing.
			switch (RewardId) {
				case 0:
					ConfigManager.instance.RewardSuccessVideo(RewardId); break;
				case 1:
					var DRF = new DailyrewardFactory();
					// The counter rises before the checks, so reveal 7 is saved on the first spin
					// video and reveal 8 on the third; counts 2, 4 and up save nothing.
					ConfigManager.instance.SpinWheelVideo++;
					if (ConfigManager.instance.SpinWheelVideo == 1) { DRF.SaveReveal(7, UIManager.instance.timeDailyGift.dailyData.lst); }
					if (ConfigManager.instance.SpinWheelVideo == 3) { DRF.SaveReveal(8, UIManager.instance.timeDailyGift.dailyData.lst); }
					UIManager.instance.miniController.ValidateRound();
					break;
				case 2:
					//contine BeforeLogic
					var instance = GameManager.instance;
					// Id 2 marks the player as able to revive and shows the respawn prompt.
					instance.isCanReborn = true;
					instance.popupInfor.strInfor = "Respawn now! Are you ready?";
					instance.popupInfor.Open();
					break;
				case 3:
					ConfigManager.instance.RewardSuccessVideo(RewardId);
					break;
				case 4:
					// Id 4 refills mana to the maximum, then refreshes the mana display and closes
					// the bean form.
					GameView.instance.Mana = GameView.instance.MaxManaPL;
					GameManager.instance.UpdateMana();
					GameManager.instance.formBean.Close();
					break;
				case 5:
					ConfigManager.instance.RewardSuccessVideo(RewardId);
					break;
				case 6:
					GameManager.instance.AddDoubleCoins(); break;
				case 7:
					// Id 7 depends on the scene: with the menu UIManager present it goes to the
					// coins form; otherwise a running game gets the full-power message and mana
					// regen boost, and after the game has ended one bean is added to the shop
					// count and copied to GameManager.
					if (UIManager.instance != null) {
						UIManager.instance.formcoins.CallBackWatchVideoBean();
					} else {
						var gameManager = GameManager.instance;
						if (!gameManager.isEndGame) {
							gameManager.popupInfor.strInfor = "Full Power ! Ready to Fight";
							gameManager.popupInfor.Open();
							gameManager.isWatchedEarnBean = true;
							gameManager.UpdateManaRegen();
						} else {
							gameManager.formShops.CountBeans++;
							gameManager.CountBeans = gameManager.formShops.CountBeans;
							
						}
					}
					break;
				case 8:
				case 9:
				case 10:
					ConfigManager.instance.RewardSuccessVideo(RewardId);
					break;
				default:
					break;
			}
		} else {
			// A close without a completed video goes to the failure handler instead.
			OnFailedAdVideo();
		}
	}
    #region Inerstitial

        public void ShowInterstitialAd() {
        CC_Ad.Current.ShowInterstitial();
    }
	#endregion

    #region Video Ad
        public void OnRewardAdcallback()
        {
            // Only sets the flag; the reward itself is given when the video closes.
            isSuccessWatchVideo = true;
        }
       

        public void OnFailedAdVideo() {
		// Only id 2 needs cleanup, clearing pauseRun on the save-me form; other ids do nothing.
		switch (RewardId) {
			case 0:
				break;
			case 1: break;
			case 2:
				GameManager.instance.formSaveMe.pauseRun = false;
				break; } 
			}
            #endregion

    #region purchase item
            public void PurchaseItem(int itemId) {
		ItemId = itemId;
		// Each index 0–26 maps to one store product id, which is also logged as a select_content
		// event; other indices do nothing. Indices 0–7 are gold, 8–13 beans, 14–21 gems, 22–25
		// remove-ads and 26 double coins, the same ranges PurchaseSuccsseCallBack uses.
		switch (ItemId) {
			case 0:
				UM_InAppPurchaseManager.Client.Purchase("goldpack1");
				select_content("goldpack1");
				break;
			case 1:
				UM_InAppPurchaseManager.Client.Purchase("goldpack2");
				select_content("goldpack2");
				break;
			case 2:
				UM_InAppPurchaseManager.Client.Purchase("goldpack3");
				select_content("goldpack3");
				break;
			case 3:
				UM_InAppPurchaseManager.Client.Purchase("goldpack4");
				select_content("goldpack4");
				break;
			case 4:
				UM_InAppPurchaseManager.Client.Purchase("goldpack5");
				select_content("goldpack5");
				break;
			case 5:
				UM_InAppPurchaseManager.Client.Purchase("goldpack6");
				select_content("goldpack6");
				break;
			case 6:
				UM_InAppPurchaseManager.Client.Purchase("goldpack7");
				select_content("goldpack7");
				break;
			case 7:
				UM_InAppPurchaseManager.Client.Purchase("goldpack8");
				select_content("goldpack8");
				break;
			case 8:
				UM_InAppPurchaseManager.Client.Purchase("beanpack1");
				select_content("beanpack1");
				break;
			case 9:
				UM_InAppPurchaseManager.Client.Purchase("beanpack2");
				select_content("beanpack2");
				break;
			case 10:
				UM_InAppPurchaseManager.Client.Purchase("beanpack3");
				select_content("beanpack3");
				break;
			case 11:
				UM_InAppPurchaseManager.Client.Purchase("beanpack4");
				select_content("beanpack4");
				break;
			case 12:
				UM_InAppPurchaseManager.Client.Purchase("beanpack5");
				select_content("beanpack5");
				break;
			case 13:
				UM_InAppPurchaseManager.Client.Purchase("beanpack6");
				select_content("beanpack6");
				break;
			case 14:
				UM_InAppPurchaseManager.Client.Purchase("gempack1");
				select_content("gempack1");
				break;
			case 15:
				UM_InAppPurchaseManager.Client.Purchase("gempack2");
				select_content("gempack2");
				break;
			case 16:
				UM_InAppPurchaseManager.Client.Purchase("gempack3");
				select_content("gempack3");
				break;
			case 17:
				UM_InAppPurchaseManager.Client.Purchase("gempack4");
				select_content("gempack4");
				break;
			case 18:
				UM_InAppPurchaseManager.Client.Purchase("gempack5");
				select_content("gempack5");
				break;
			case 19:
				UM_InAppPurchaseManager.Client.Purchase("gempack6");
				select_content("gempack6");
				break;
			case 20:
				UM_InAppPurchaseManager.Client.Purchase("gempack7");
				select_content("gempack7");
				break;
			case 21:
				UM_InAppPurchaseManager.Client.Purchase("gempack8");
				select_content("gempack8");
				break;
			case 22:
				UM_InAppPurchaseManager.Client.Purchase("removeadspack1");
				select_content("removeadspack1");
				break;
			case 23:
				UM_InAppPurchaseManager.Client.Purchase("removeadspack2");
				select_content("removeadspack2");
				break;
			case 24:
				UM_InAppPurchaseManager.Client.Purchase("removeadspack3");
				select_content("removeadspack3");
				break;
			case 25:
				UM_InAppPurchaseManager.Client.Purchase("removeadspack4");
				select_content("removeadspack4");
				break;
			case 26:
				UM_InAppPurchaseManager.Client.Purchase("doublecoinpack1");
				select_content("doublecoinpack1");
				break;
		}
	}

	/// <summary>
	/// Purchases the succsses call back.
	/// </summary>
	public void PurchaseSuccsseCallBack() {
		Debug.Log("purchase susscces Item" + ItemId);
		// open key -> Vip Mission//
		if (UIManager.instance != null) {
			Core.Model.Singleton<SoundOnMenu>.Instance.PlaySound(Core.Model.Singleton<SoundOnMenu>.Instance.lstSoundUI[5]);
			UIManager.instance.obj_panelIAP.SetActive(false);
			MissionVIP.instance.SpentDollar += UIManager.instance.formcoins.lstIAP[ItemId];
		} else {
			GameManager.instance.loadingIAP.SetActive(false);
			MissionVIP.instance.SpentDollar += GameManager.instance.formShops.lstIAP[ItemId];
		}
		// close key -> Vip Mission
		if (ItemId <= 7) {
			ConfigManager.instance.PurchaseSuccessCoin(ItemId);
		} else if (ItemId >7 && ItemId <14) {
			ConfigManager.instance.PurchaseSuccessBeans(ItemId);
		} else if (ItemId > 13 && ItemId < 22) {
			ConfigManager.instance.PurchaseSuccessGems(ItemId);
		} else if (ItemId > 21 && ItemId < 26) {
			if (UIManager.instance != null) {
				UIManager.instance.formcoins.PurchaseSuccessRemoveAds(ItemId);
			} else
				GameManager.instance.formShops.PurchaseSuccessRemoveAds(ItemId);
		} else if (ItemId == 26) {
			ConfigManager.instance.PurchaseSuccessDoubleCoin();
		}
	}

	/// <summary>
	/// The store's answer to PurchaseItem.
	/// </summary>
	void HandlePurchaseFinished(UM_PurchaseResult result) {
		// Both branches rely on the ItemId saved by the PurchaseItem call that started this
		// purchase.
		if (result.isSuccess) { PurchaseSuccsseCallBack(); } else { PurchaseErrorCallBack(); }
	}

    #region purchase reward
    IEnumerator delayDisLoadingPanel() {
		yield return new WaitForSeconds(1f);
	}
	/// <summary>
	/// Purchases the error call back.
	/// </summary>
	public void PurchaseErrorCallBack() {
		StartCoroutine(delayDisLoadingPanel());
		// Hides whichever loading panel the current scene uses, matching the success path.
		if (UIManager.instance != null) {
			UIManager.instance.obj_panelIAP.SetActive(false);
		} else {
			GameManager.instance.loadingIAP.SetActive(false);
		}
		Debug.Log("purchase Error Item" + ItemId);
	}
    #endregion
    #endregion


    #region cross-promotion

    /// <summary>
    /// Downloads the icon at UrlIconMoreGame and builds a sprite from the whole texture with its
    /// pivot at (0,0); an exception during sprite creation is swallowed, leaving the previous
    /// sprite.
    /// </summary>
    IEnumerator createIcon(Image img) {
		WWW w = new WWW(UrlIconMoreGame);
		yield return w;
		Texture2D texture = w.texture;
		if (texture != null) {
			try {
				img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2());
			} catch { }
		}
		w.Dispose();
	}

	private void RandomApp() {
		// Integer Random.Range excludes the upper bound, so 3 links give index 0, 1 or 2; an empty
		// linkApp makes the indexing throw.
		int index = Random.Range(0, linkApp.Count);
		UrlMoreGame = linkApp[index];
		UrlIconMoreGame = linkIcon[index];
	}

	public void GeneralIcon(Image img) {
		RandomApp();
		StartCoroutine(createIcon(img));
	}

	public void RandomIconMoregame(Image img) {
		// Started by method name so that StopRandomIcon can stop it with StopCoroutine using the
		// same name.
		StartCoroutine("RandomMoreGame", img);
	}

	public IEnumerator RandomMoreGame(Image img) {
		int count = 0;
		// Picks a new random app 20 times, 5 seconds apart, with the last pick at 95 seconds, then
		// ends by itself.
		while (count < 20) {
			GeneralIcon(img);
			count++;
			yield return new WaitForSeconds(5.0f);
		}
	}

	public void StopRandomIcon() {
		StopCoroutine("RandomMoreGame");
	}
	public void clickMoreGame() {
		// Opens the app last chosen by RandomApp.
		Application.OpenURL(UrlMoreGame);
	}


	IEnumerator createIconPush(Image img) {
		WWW w = new WWW(linkIconPush);
		yield return w;
		Texture2D texture = w.texture;
		// Also checks img, because the target image may be gone by the time the download ends.
		if (texture != null && img != null) {
			try {
				img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2());
			} catch { }
		}
		w.Dispose();
	}

	public void EnablePushPopup(Text txt_push, Image imgPush) {
		// Builds the popup text with Unity rich-text size and color tags; the amount shown is
		// DownloadRewardCoins.
		txt_push.text = "<size=68><color=yellow>" + nameAppPush + "</color></size>" + "\nDownload New Game And Claim " + DownloadRewardCoins + " Gold";
		StartCoroutine(createIconPush(imgPush));
	}

	public void ClickDownloadGame() {
		Application.OpenURL(linkAppPush);
		// Stores push=1 in PlayerPrefs as soon as the store link opens; no download is checked
		// here.
		PlayerPrefs.SetInt("push", 1);
	}
	#endregion

	#region Rate App
	void AddCoins(int coin) {

	}

	void AddDiamond(int diamond) {

	}
	#endregion

	#region Restore Purchase
	/// <summary>
	/// Counts products the store reports as purchased and non-consumable and shows the result in an
	/// iOS native popup; it only logs their ids and grants nothing itself.
	/// </summary>
	public void RestorePurchase() {
		int countRestore = 0;
		foreach (UM_InAppProduct prod in UM_InAppPurchaseManager.InAppProducts) {
			bool purchased = UM_InAppPurchaseManager.Client.IsProductPurchased(prod.id);
			if (purchased && !prod.IsConsumable) {
				Debug.Log("Id: " + prod.id);
				countRestore++;
			}
		}
		if (countRestore > 0) {
			IOSNativePopUpManager.showMessage("Completed", "Restore Purchase Completed");
		} else {
			IOSNativePopUpManager.showMessage("Failed", "Nothing to Restore");
		}
	}
	#endregion

	#region Firebase Event
	/// <param name="item_name">Item name.</param>
	public void SpendVirtualCurrency(string item_name) {
		// These events put the variable part into the event name itself; for example
		// UnlockTransform(3, 2) logs unlockTransform_3_hero_2.
		FirebaseAnalytics.LogEvent("spend_virtual_currency_" + item_name);
	}

	public void CheckRateApp() {
		FirebaseAnalytics.LogEvent("rated_inFreeCoin");
	}

	public void UseBeans() {
		FirebaseAnalytics.LogEvent("UseBeans_Ingame");
	}

	public void UnlockTransform(int level, int idHero) {
		FirebaseAnalytics.LogEvent("unlockTransform_" + level + "_hero_" + idHero);
	}

	public void select_content(string item_id) {
		// Called by PurchaseItem for each product it requests, giving names such as
		// select_content_goldpack1.
		FirebaseAnalytics.LogEvent("select_content_" + item_id);
	}

	public void unlock_achievement(string achievement_id) {
		FirebaseAnalytics.LogEvent("unlock_achievement_" + achievement_id);
	}

	public void tutorial_complete(string id_tutorial) {
		FirebaseAnalytics.LogEvent("tutorial_complete_" + id_tutorial);
	}

	public void VipClaimed(int vip) {
		FirebaseAnalytics.LogEvent("vip_" + vip);
	}

	public void level_up(int level, int idHero) {
		FirebaseAnalytics.LogEvent("level_up_" + level + "_idHero_" + idHero);
	}

	#endregion
}
