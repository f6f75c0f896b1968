/*
 * Level popup that shows the level number, gold gift, sale badge and enemy icons, plus a cooldown
 * that gates watching a video for coins. The cooldown end time is stored in PlayerPrefs under
 * "Watchedvideo" as DateTime binary. Open and resume-from-pause read it into countdownTime.
 * CountDownTimer ticks once a second, updating the text until zero, then clears the key and hides
 * the timer. While the timer object is active, WatchVideoearnCoin does nothing. Close hides the
 * enemy icons before the base close runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopupLevel : PopupBase
{
	public Text txtLevel;

	public Text txtGoldGift;

	public int _goldGift;

	public int _levelCurrent;

	public Sprite[] lstSprs;

	public Button btnSale;

	public Text txt_Sale;

	public Image[] lstImgSetEnemy;

	public Image[] lstImgEnemy2;

	public Image[] lstImgEnemy4;

	public int countdownTime;

	public TimeSpan timeRemainingVideo;

	private DateTime unbiasedTimerEnd_WatchVideo;

	public Text txt_TimeCoin;

	private string strhour;

	private string strminute;

	private string strsecond;

	public GameObject obj_timeWatchVideo_coin;

	/// <summary>
	/// Setting this property also updates txtLevel; assigning _levelCurrent directly does not.
	/// </summary>
	public int levelCurrent
	{
		get
		{
			return _levelCurrent;
		}
		set
		{
			_levelCurrent = value;
			txtLevel.text = "LEVEL " + _levelCurrent;
		}
	}

	public int goldGift
	{
		get
		{
			return _goldGift;
		}
		set
		{
			_goldGift = value;
			txtGoldGift.text = "+" + _goldGift;
		}
	}

	public override void Open()
	{
		isOpened = true;
		// The badge is shown only when saleEnable is 1; nothing here hides it in other cases.
		if (CC_Interface.Current.saleEnable == 1)
		{
			btnSale.gameObject.SetActive(true);
			txt_Sale.text = CC_Interface.Current.propo_sale + "%";
		}
		Core.Model.Singleton<SoundOnMenu>.Instance.PlaySound(Core.Model.Singleton<SoundOnMenu>.Instance.lstSoundUI[3]);
		base.Open();
		// An empty key means no cooldown is pending, so the timer object is hidden.
		if (PlayerPrefs.GetString("Watchedvideo") != string.Empty)
		{
			// The default is the current time, so a stored "0" yields zero remaining.
			unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo", UnbiasedTime.Instance.Now().AddSeconds(0.0));
			timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
			Debug.Log(timeRemainingVideo.TotalSeconds);
			if (timeRemainingVideo.TotalSeconds > 0.0)
			{
				countdownTime = (int)timeRemainingVideo.TotalSeconds;
			}
			else
			{
				countdownTime = 0;
				// An expired cooldown is cleared here; the coroutine started below then exits at
				// once and hides the timer.
				PlayerPrefs.SetString("Watchedvideo", string.Empty);
			}
			StartCoroutine(CountDownTimer());
		}
		else
		{
			obj_timeWatchVideo_coin.SetActive(false);
		}
	}

	private void OnApplicationPause(bool isPause)
	{
		// Runs only on resume. It recomputes countdownTime from the stored end time so that time
		// spent paused counts. Any running CountDownTimer loop picks up the new value; none is
		// started here.
		if (!isPause)
		{
			if (PlayerPrefs.GetString("Watchedvideo") != string.Empty)
			{
				unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo", UnbiasedTime.Instance.Now().AddSeconds(0.0));
				timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
				Debug.Log(timeRemainingVideo.TotalSeconds);
				if (timeRemainingVideo.TotalSeconds > 0.0)
				{
					countdownTime = (int)timeRemainingVideo.TotalSeconds;
				}
				else
				{
					countdownTime = 0;
					PlayerPrefs.SetString("Watchedvideo", string.Empty);
				}
			}
			else
			{
				obj_timeWatchVideo_coin.SetActive(false);
			}
		}
	}

	public override void Close()
	{
		FinishingClose();
		base.Close();
	}

	public void CallTimeWatchVideoCoin()
	{
		// The end time is timePlay seconds from now and is saved so the cooldown survives a
		// restart.
		unbiasedTimerEnd_WatchVideo = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timePlay);
		timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
		WriteTimestamp("Watchedvideo", unbiasedTimerEnd_WatchVideo);
		countdownTime = (int)timeRemainingVideo.TotalSeconds;
		// A coroutine is started only while the timer object is inactive; when it is active, the
		// running loop reads the new countdownTime.
		if (!obj_timeWatchVideo_coin.activeInHierarchy)
		{
			StartCoroutine(CountDownTimer());
		}
	}

	public IEnumerator CountDownTimer()
	{
		while (countdownTime > 0)
		{
			// The wait comes before the decrement, so the first display appears one second after
			// the start.
			yield return new WaitForSeconds(1f);
			countdownTime--;
			// Example: 3725 s gives hour 1, remainder 125, minute 2 and second 5, shown as
			// "01:02:05".
			int hour = countdownTime / 3600;
			int remainder = countdownTime - hour * 3600;
			int minute = remainder / 60;
			int second = remainder - minute * 60;
			if (hour < 10)
			{
				strhour = "0" + hour + ":";
			}
			else
			{
				strhour = string.Empty + hour + ":";
			}
			if (minute < 10)
			{
				strminute = "0" + minute + ":";
			}
			else
			{
				strminute = string.Empty + minute + ":";
			}
			if (second < 10)
			{
				strsecond = "0" + second;
			}
			else
			{
				strsecond = string.Empty + second;
			}
			if (!obj_timeWatchVideo_coin.activeInHierarchy)
			{
				obj_timeWatchVideo_coin.SetActive(true);
			}
			txt_TimeCoin.text = strhour + string.Empty + strminute + string.Empty + strsecond;
		}
		countdownTime = 0;
		PlayerPrefs.SetString("Watchedvideo", string.Empty);
		obj_timeWatchVideo_coin.SetActive(false);
	}

	public void WatchVideoearnCoin()
	{
		if (!obj_timeWatchVideo_coin.activeInHierarchy)
		{
			CC_Interface.Current.ShowVideoAd(8);
		}
	}

	/// <summary>
	/// One enemy uses lstImgSetEnemy[0]. Two and three fill their slots in reverse id order, and
	/// four in the same order. Any other count shows nothing. lstId needs at least countEnemy
	/// entries.
	/// </summary>
	public void RenderItem(int countEnemy, List<int> lstId)
	{
		if (countEnemy == 1)
		{
			lstImgSetEnemy[0].gameObject.SetActive(true);
			lstImgSetEnemy[0].overrideSprite = lstSprs[lstId[0]];
			return;
		}
		if (countEnemy == 2)
		{
			lstImgEnemy2[0].gameObject.SetActive(true);
			lstImgEnemy2[1].gameObject.SetActive(true);
			lstImgEnemy2[0].overrideSprite = lstSprs[lstId[1]];
			lstImgEnemy2[1].overrideSprite = lstSprs[lstId[0]];
			return;
		}
		if (countEnemy == 3)
		{
			lstImgSetEnemy[0].gameObject.SetActive(true);
			lstImgSetEnemy[1].gameObject.SetActive(true);
			lstImgSetEnemy[2].gameObject.SetActive(true);
			lstImgSetEnemy[0].overrideSprite = lstSprs[lstId[2]];
			lstImgSetEnemy[1].overrideSprite = lstSprs[lstId[1]];
			lstImgSetEnemy[2].overrideSprite = lstSprs[lstId[0]];
			return;
		}
		if (countEnemy == 4)
		{
			lstImgEnemy4[0].gameObject.SetActive(true);
			lstImgEnemy4[1].gameObject.SetActive(true);
			lstImgEnemy4[2].gameObject.SetActive(true);
			lstImgEnemy4[3].gameObject.SetActive(true);
			lstImgEnemy4[0].overrideSprite = lstSprs[lstId[0]];
			lstImgEnemy4[1].overrideSprite = lstSprs[lstId[1]];
			lstImgEnemy4[2].overrideSprite = lstSprs[lstId[2]];
			lstImgEnemy4[3].overrideSprite = lstSprs[lstId[3]];
		}
	}

	public void FinishingClose()
	{
		isOpened = false;
		// Hides every icon slot so that a later RenderItem with a different count does not leave
		// old icons showing.
		foreach (Image image in lstImgSetEnemy)
		{
			if (image.gameObject.activeInHierarchy)
			{
				image.gameObject.SetActive(false);
			}
		}
		foreach (Image image in lstImgEnemy2)
		{
			if (image.gameObject.activeInHierarchy)
			{
				image.gameObject.SetActive(false);
			}
		}
		foreach (Image image in lstImgEnemy4)
		{
			if (image.gameObject.activeInHierarchy)
			{
				image.gameObject.SetActive(false);
			}
		}
	}

	public void ClosePopup()
	{
		Close();
	}

	private DateTime ReadTimestamp(string key, DateTime defaultValue)
	{
		// The stored value is a long written by ToBinary. A missing key reads as "0" and returns
		// defaultValue.
		long binary = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
		if (binary == 0L)
		{
			return defaultValue;
		}
		return DateTime.FromBinary(binary);
	}

	private void WriteTimestamp(string key, DateTime time)
	{
		// ToBinary keeps the DateTime kind, which FromBinary in ReadTimestamp restores.
		PlayerPrefs.SetString(key, time.ToBinary().ToString());
	}
}
