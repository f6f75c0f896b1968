/*
 * Runs the free-coins screen: a one-time page reward, a rate button and a rewarded-video offer
 * whose cooldown survives restarts. The cooldown's end time is kept in PlayerPrefs under
 * "Watchedvideo_Free" as a DateTime binary string, measured against UnbiasedTime, and an empty
 * string means no cooldown. Open and the resume handler turn that stored end into countdownTime.
 * The CountDownTimer coroutine then ticks it down once a second, shows it as hh:mm:ss and clears
 * the key at zero. CallTimeWatchVideoCoin starts a new cooldown, and WatchVideo asks for an ad
 * only while none is running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Core.Util;

public class FormFreeCoins : FormBase {

	public Text txt_coins;
    public Text txt_Gems;
    public Text txt_LikePage;
    public PopupInfor popupInfor;
    public Button btnHome;
    public bool _isLiked;
    public GEAnimFreeCoin animFreeCoin;



    public int countdownTime;

    public GameObject obj_Coin;
    public System.TimeSpan timeRemainingVideo;
    System.DateTime unbiasedTimerEnd_WatchVideo;
    public Text txt_TimeCoin;
    private string strhour;
    private string strminute;
    private string strsecond;
    public GameObject obj_timeWatchVideo_coin;
    /// <summary>
    /// Setting true switches the like button to its claimed state; setting false changes nothing on
    /// screen.
    /// </summary>
    public bool isLiked
    {
        get
        {
            return _isLiked;
        }
        set
        {
            _isLiked = value;
            if (_isLiked)
            {
                txt_LikePage.text = "Claimed";
                obj_Coin.SetActive(false);
            }
        }
    }

   


    public override void Open()
    {
        // The "liked" pref is the stored record that the page reward has already been paid.
        if (PlayerPrefs.GetInt("liked") == 1)
        {
            isLiked = true;
        }
        else
        {
            isLiked = false;
        }

        GetCoins(txt_coins);

        GetGems(txt_Gems);
        animFreeCoin.MoveIn();
        base.Open();
        // Keeps the home button disabled for one second after opening.
        StartCoroutine(DisableButtonForSeconds(btnHome.gameObject, 1));

        // ReadTimestamp is reached only with a non-empty value, because it parses the stored
        // string as a number.
        if (PlayerPrefs.GetString("Watchedvideo_Free") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Free", UnbiasedTime.Instance.Now().AddSeconds(0));
            timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();

            Debug.Log(timeRemainingVideo.TotalSeconds);

            if (timeRemainingVideo.TotalSeconds > 0)
            {
                // Keeps whole seconds only, so 90.7 seconds left gives a countdown of 90.
                countdownTime = (int)timeRemainingVideo.TotalSeconds;
            }
            else
            {
                countdownTime = 0;
                // An expired cooldown is cleared here. The coroutine is still started below, finds
                // zero and hides the timer.
                PlayerPrefs.SetString("Watchedvideo_Free", string.Empty);
            }
            // Stopping by name first keeps a single loop decrementing countdownTime when the form
            // is opened again. This works because the coroutine is also started by name.
            StopCoroutine("CountDownTimer");
            StartCoroutine("CountDownTimer");
        }
        else
        {
            obj_timeWatchVideo_coin.SetActive(false);
        }
    }

    /// <summary>
    /// On resume, recomputes countdownTime from the stored end time so the running countdown skips
    /// the time spent in the background. It does not start a new coroutine.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (!isPause)
        {
            if (PlayerPrefs.GetString("Watchedvideo_Free") != string.Empty)
            {
                unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Free", UnbiasedTime.Instance.Now().AddSeconds(0));
                timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();

                Debug.Log(timeRemainingVideo.TotalSeconds);

                if (timeRemainingVideo.TotalSeconds > 0)
                {
                    countdownTime = (int)timeRemainingVideo.TotalSeconds;
                }
                else
                {
                    countdownTime = 0;
                    PlayerPrefs.SetString("Watchedvideo_Free", string.Empty);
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
        animFreeCoin.MoveOut();
        obj_timeWatchVideo_coin.SetActive(false);
        base.Close();
    }

    /// <summary>
    /// Escape closes the info popup first. Only when no popup is open, the form is fully visible
    /// and the home button is enabled does it return to the home form.
    /// </summary>
    protected override void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIManager.instance.PlaySoundClick();
            if (popupInfor.isOpened)
            {
                popupInfor.Close();
            }
            else if (cgForm.alpha == 1 && btnHome.enabled)
            {
                Close();
                UIManager.instance.img_light.SetActive(false);
                UIManager.instance.formHome.Open();
            }
        }
    }

    /// <summary>
    /// Begins a cooldown of timeToWatchFree seconds from now and stores its end, so it lasts across
    /// sessions. A coroutine is started only while the timer object is hidden, which is the state
    /// when no countdown is displayed.
    /// </summary>
    public void CallTimeWatchVideoCoin()
    {
        unbiasedTimerEnd_WatchVideo = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timeToWatchFree);
        timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
        WriteTimestamp("Watchedvideo_Free", unbiasedTimerEnd_WatchVideo);
        countdownTime = (int)timeRemainingVideo.TotalSeconds;

        if (!obj_timeWatchVideo_coin.activeInHierarchy)
        {
            
            StartCoroutine("CountDownTimer");
        }
    }

    /// <summary>
    /// Decrements before formatting, so the first text shown is one second below the start. For
    /// example, 3725 becomes 3724, giving hour 1, remainder 124, minute 2, second 4 and "01:02:04".
    /// </summary>
    public IEnumerator CountDownTimer()
    {
        while (countdownTime > 0)
        {
            yield return new WaitForSeconds(1);
            countdownTime--;
            int hour = countdownTime / (3600);

            int remainder = countdownTime - (hour * 3600);
            int minute = remainder / 60;
            int second = remainder - (minute * 60);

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

            if(!obj_timeWatchVideo_coin.activeInHierarchy)
            {
                obj_timeWatchVideo_coin.SetActive(true);
            }
            txt_TimeCoin.text = strhour + string.Empty + strminute + string.Empty + strsecond;
        }
        // Reached when the count runs out or starts at zero. Clearing the key lets WatchVideo
        // offer the ad again.
        countdownTime = 0;
        PlayerPrefs.SetString("Watchedvideo_Free", string.Empty);
        obj_timeWatchVideo_coin.SetActive(false);
    }
    public void Rate()
    {
        Debug.Log("Rate it");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fightinggame");
        PlayerPrefs.SetInt("rated", 1);
        CC_Interface.Current.CheckRateApp();
        popupInfor.Open();
        popupInfor.strInfor = string.Format("Thank you!\n Wish you happy gaming");
    }

    /// <summary>
    /// Pays 200 gold at most once, because the isLiked check and the stored "liked" pref block a
    /// second payout.
    /// </summary>
    public void LikePage()
    {
        if (isLiked)
        {
            return;
        }

        Application.OpenURL("https://www.facebook.com/examplestudio/");
        popupInfor.isSuccess = true;
        popupInfor.Open();
        popupInfor.strInfor = UIConstant.GlobalData.rewardLikePage;
        isLiked = true;
        ConfigManager.instance.Gold += 200;
        txt_coins.text = string.Empty +Utils.ConvertToMoneyString(ConfigManager.instance.Gold.ToString());
        PlayerPrefs.SetInt("liked", 1);
    }
    public void WatchVideo()
    {
        // Requests ad 0 only when no countdown is shown and no cooldown is stored.
        if (!obj_timeWatchVideo_coin.activeInHierarchy && PlayerPrefs.GetString("Watchedvideo_Free",string.Empty) == string.Empty)
        {
            CC_Interface.Current.ShowVideoAd(0);
        }
    }
    public void WatchVideoToEarnGem()
    {
        CC_Interface.Current.ShowVideoAd(10);
    }
    IEnumerator DisableButtonForSeconds(GameObject GO, float DisableTime)
    {
          GEAnimSystem.Instance.EnableButton(GO.transform, false);
          yield return new WaitForSeconds(DisableTime);
          GEAnimSystem.Instance.EnableButton(GO.transform, true);
    }
   
    /// <summary>
    /// Returns defaultValue when the key is missing, because the "0" default parses to 0. Otherwise
    /// it rebuilds the DateTime from its binary form.
    /// </summary>
    private System.DateTime ReadTimestamp(string key, System.DateTime defaultValue)
    {
        long binary = System.Convert.ToInt64(PlayerPrefs.GetString(key, "0"));

        if (binary == 0)
        {
            //this key doesn't exist so return the default value
            return defaultValue;
        }

        return System.DateTime.FromBinary(binary);
    }

    /// <summary>
    /// Writes the timestamp
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="time">Time.</param>
    private void WriteTimestamp(string key, System.DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }


}
