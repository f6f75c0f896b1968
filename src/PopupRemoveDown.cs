/*
 * Popup offered after a lost match to undo a level drop. Open picks which payment buttons show
 * from CountMatchLose and FreeRemovedown in config. When a payment succeeds it sets LevelCurrent
 * back to LevelPre, clears isCheckShowRemove on LoadSceneManager, and closes after 0.7 s,
 * returning to the map. When gems or gold are short, the coins form opens on the matching tab and
 * both this popup and the story form close.
 */
using System.Collections;
using Core.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopupRemoveDown : PopupBase
{
	public Button btnVideo;

	public Button btnUseGem;

	public Button btnFreeVip;

	public Button btnUseCoin;

	public Button btnCancel;

	public Text txt_GemYouHave;

	public Image img_Coin;

	public Text txt_Coin;

	public Animator txtFly;

	public ConfigManager config;

	public override void Open()
	{
		Core.Model.Singleton<SoundOnMenu>.Instance.PlaySound(Core.Model.Singleton<SoundOnMenu>.Instance.lstSoundUI[0]);
		// First loss: video and coin options, with no cancel. Later losses: the free option if any
		// remain, otherwise gems. At zero or fewer losses, no button is changed and each keeps its
		// previous state.
		if (config.CountMatchLose == 1)
		{
			btnVideo.gameObject.SetActive(true);
			btnVideo.interactable = true;
			btnCancel.gameObject.SetActive(false);
			btnUseCoin.gameObject.SetActive(true);
			btnUseCoin.interactable = true;
			img_Coin.gameObject.SetActive(true);
			txt_Coin.text = string.Empty + Utils.ConvertToMoneyString(config.Gold.ToString());
			btnUseGem.gameObject.SetActive(false);
			txt_GemYouHave.gameObject.SetActive(false);
			btnFreeVip.gameObject.SetActive(false);
		}
		else if (config.CountMatchLose > 1)
		{
			btnVideo.gameObject.SetActive(false);
			if (config.FreeRemovedown > 0)
			{
				btnFreeVip.gameObject.SetActive(true);
				btnFreeVip.interactable = true;
				btnUseGem.gameObject.SetActive(false);
				btnCancel.gameObject.SetActive(true);
				btnUseCoin.gameObject.SetActive(false);
				img_Coin.gameObject.SetActive(false);
				txt_GemYouHave.gameObject.SetActive(false);
			}
			else
			{
				btnFreeVip.gameObject.SetActive(false);
				btnUseGem.gameObject.SetActive(true);
				btnUseGem.interactable = true;
				btnCancel.gameObject.SetActive(true);
				btnUseCoin.gameObject.SetActive(false);
				img_Coin.gameObject.SetActive(false);
				txt_GemYouHave.gameObject.SetActive(true);
				txt_GemYouHave.text = "You have " + config.Gem;
			}
		}
		base.Open();
	}

	public void WatchVideoToRemove()
	{
		CC_Interface.Current.ShowVideoAd(3);
	}

	public void UseGem()
	{
		// Costs 2 gems. The button is disabled so it cannot be spent twice during the 0.7 s delay.
		if (config.Gem >= 2)
		{
			config.Gem -= 2;
			CC_Interface.Current.SpendVirtualCurrency("UseRemoveDown_gems");
			btnUseGem.interactable = false;
			txtFly.gameObject.SetActive(true);
			txtFly.Play("flytext");
			txt_GemYouHave.text = "You have " + config.Gem;
			// The level is restored only when LevelPre is above it: LevelPre 5 and LevelCurrent 4
			// become current 5 and pre 4.
			if (config.LevelPre > config.LevelCurrent)
			{
				config.LevelCurrent = config.LevelPre;
				if (config.LevelCurrent != 0)
				{
					config.LevelPre = config.LevelCurrent - 1;
				}
			}
			LoadSceneManager.current.isCheckShowRemove = 0;
			StartCoroutine(delayClose());
		}
		else
		{
			UIManager uiManager = UIManager.instance;
			uiManager.formcoins.indexOpenTab = 1;
			uiManager.formcoins.Open();
			uiManager.formStoryPlay.Close();
			Close();
		}
	}

	public void UseCoin()
	{
		// Costs 2000 gold; the remaining steps mirror UseGem.
		if (config.Gold >= 2000)
		{
			config.Gold -= 2000;
			btnUseCoin.interactable = false;
			txt_Coin.text = string.Empty + Utils.ConvertToMoneyString(config.Gold.ToString());
			if (config.LevelPre > config.LevelCurrent)
			{
				config.LevelCurrent = config.LevelPre;
				if (config.LevelCurrent != 0)
				{
					config.LevelPre = config.LevelCurrent - 1;
				}
			}
			CC_Interface.Current.SpendVirtualCurrency("UseRemoveDown_coins");
			LoadSceneManager.current.isCheckShowRemove = 0;
			StartCoroutine(delayClose());
		}
		else
		{
			UIManager uiManager = UIManager.instance;
			// Tab 0 is opened for gold, where UseGem opens tab 1 for gems.
			uiManager.formcoins.indexOpenTab = 0;
			uiManager.formcoins.Open();
			uiManager.formStoryPlay.Close();
			Close();
		}
	}

	public void FreeVipUse()
	{
		// Decrement first, then clamp at 0, so a use with none left does not leave a negative
		// count.
		config.FreeRemovedown--;
		btnFreeVip.interactable = false;
		if (config.FreeRemovedown < 0)
		{
			config.FreeRemovedown = 0;
		}
		if (config.LevelPre > config.LevelCurrent)
		{
			config.LevelCurrent = config.LevelPre;
			if (config.LevelCurrent != 0)
			{
				config.LevelPre = config.LevelCurrent - 1;
			}
		}
		LoadSceneManager.current.isCheckShowRemove = 0;
		StartCoroutine(delayClose());
	}

	public void DelayCloseRemove()
	{
		StartCoroutine(delayClose());
	}

	public void OnClickClose()
	{
		UIManager.instance.formStoryPlay.ShowMapPlay();
		Close();
	}

	private IEnumerator delayClose()
	{
		// The 0.7 second wait leaves the fly-text animation visible before the popup closes.
		yield return new WaitForSeconds(0.7f);
		UIManager.instance.formStoryPlay.ShowMapPlay();
		Close();
	}

	public override void Close()
	{
		// Hides the fly text so it does not show when the popup next opens.
		txtFly.gameObject.SetActive(false);
		base.Close();
	}
}
