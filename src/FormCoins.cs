/*
 * Runs a shop form with tabs for coins, gems and beans, plus timed and permanent remove-ads packs.
 * Open restores saved state from PlayerPrefs: the double-coin flag, the bean count, and three
 * saved end times (remove-ads, coin-video cooldown, bean-video cooldown). For each saved end time
 * it starts a coroutine that counts down once per second, shows hh:mm:ss and clears the key at
 * zero. Ad-reward callbacks and purchase results write new end times and set the same countdown
 * fields those coroutines read, so a new coroutine is only started while its panel is hidden.
 * Purchases go through CC_Interface.Current, and Close passes the bean count back to GameManager.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;
using Core.Util;
using UnityEngine.UI;
public class FormCoins : FormBase
{

    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public int[] lstIAP;
    [Header("TAB BUY COINS")]
    [Space(10)]
    public int[] lstGold;
    /// <summary>
    /// The Once, Default, Earning and Locks arrays are indexed in parallel with lstGold; SetCoin
    /// shows either the Once text alone or the other three together.
    /// </summary>
    public Text[] lstTextOnce;
    public Text[] lstTextDefault;
    public Text[] lstTextEarning;
    public Image[] lstImg_Locks;
    public Text txt_gold;
    public GameObject obj_DoubleCoin;

    [Header("TAB BUY GEMS")]
    [Space(10)]
    public int[] lstGem;
    public Text[] LsTextGemOnce;
    public Text[] lstTextDefault_gem;
    public Text[] lstTextEarn_Gem;
    public Image[] lstImg_LockGem;
    public Text txt_Gems;



    [Header("TAB BUY BEANS")]
    [Space(10)]
    public GameObject obj_BeanVideo;
    /// <summary>
    /// Paired by index with txtCoinAddbean; Start writes each value as a "+N" label, so this array
    /// needs at least as many entries as that one.
    /// </summary>
    public int[] lstGoldAddbeans;
    public int[] lstBeansAdd;
    public Text[] txtCoinAddbean;
    public Text txt_beans;
    /// <summary>
    /// Holds the last value written through the CountBeans setter; the getter does not read it.
    /// </summary>
    public int _coutBeans;
    /// <summary>
    /// The getter always reads the "beans" PlayerPrefs key, and the setter saves to it and
    /// refreshes txt_beans. So CountBeans++ reads the stored value, adds one, and saves and shows
    /// the result.
    /// </summary>
    public int CountBeans
    {
        get
        {
            return PlayerPrefs.GetInt("beans", 0);
        }
        set
        {
            _coutBeans = value;
            PlayerPrefs.SetInt("beans", _coutBeans);
            txt_beans.text = "" + _coutBeans;
        }
    }




    [Header("OTHER")]
    [Space(10)]
    public Image[] tabs;
    /// <summary>
    /// Must line up with tabs and both sprite arrays, because SelectTab uses the same index for all
    /// four.
    /// </summary>
    public GameObject[] lstScrolls;
    public GameObject obj_removeForever;
    public PopupInfor popInfor;
    public Sprite[] sprTabs_NotSelect;
    public Sprite[] sprTabs_Select;
    public GEAnimCoins animCoins;
    public GameObject btnRestore;
    public GameObject obj_remove;

    [Header("COUNTDOWN TIME VIDEO")]
    [Space(10)]
    public GameObject obj_timeWatchVideo_coin;
    public Text txt_TimeCoin;
    /// <summary>
    /// Seconds left on the coin-video cooldown; set from the saved end time and lowered by
    /// CountDownTimer_Video each second.
    /// </summary>
    public int countdowntime_Video;
    private TimeSpan timeRemainingVideo;
    /// <summary>
    /// End time of the coin-video cooldown, saved under "Watchedvideo_Shop" as a DateTime binary
    /// string.
    /// </summary>
    private DateTime unbiasedTimerEnd_WatchVideo;

    [Header("COUNTDOWN TIME BEANS")]
    [Space(10)]
    public int countdowntime_Video_Beans;
    public Text txt_TimeBean;
    public GameObject obj_timewatchVideo_bean;
    private TimeSpan timeRemainingVideo_Beans;
    /// <summary>
    /// End time of the bean-video cooldown, saved under "Watchedvideo_ShopBeans".
    /// </summary>
    private DateTime unbiasedTimerEnd_WatchVideo_Beans;

    [Header("REMOVE ADS")]
    [Space(10)]
    public GameObject pack_removeadsDay;
    public GameObject pack_removeadsWeek;
    public GameObject pack_removeadsMonth;

    [Space(10)]
    public Button btnHero;
    public Button btnCloseIngame;
    public Text txt_time;
    public TimeSpan timeStep;
    /// <summary>
    /// Remove-ads end time kept in memory. PurchaseSuccessRemoveAds and AddRemoveAdsWeek add time
    /// to it, so it has to match the saved value, which Open and OnApplicationPause load.
    /// </summary>
    private DateTime unbiasedTimerEndTimestamp;
    private TimeSpan timeRemaining;
    /// <summary>
    /// Seconds left of remove-ads, counted down by CountDownTimer.
    /// </summary>
    public int countdownTime;
    /// <summary>
    /// Tab shown by the next Open; Open resets it to 0 afterwards.
    /// </summary>
    public int indexOpenTab;
    public int isSaleGem;
    private UIManager uiManager;
    private int minutes;
    private int seconds;
    private int hour;
    private string strhour;
    private string strminute;
    private string strsecond;
    private string strhour_video;
    private string strminute_video;
    private string strsecond_video;
    private string strhour_Beans;
    private string strminite_beans;
    private string strsecond_beans;

    /// <summary>
    /// PlayerPrefs key for the remove-ads end time; an empty string means no timed remove-ads is
    /// active.
    /// </summary>
    private string keytimeRemoveAds = "keytimeRemove";
    /// <summary>
    /// PlayerPrefs int key; the value 1 marks the permanent remove-ads pack as bought.
    /// </summary>
    private string keyTimeForever = "keytimeForever";

    void Start()
    {
        // Fills each bean pack's "+N" coin label once, when the component starts.
        for (int i = 0; i < txtCoinAddbean.Length; i++)
        {
            txtCoinAddbean[i].text = "+" + lstGoldAddbeans[i];
        }
    }

    public override void Open()
    {
        base.Open();
        // A stored 1 means the double-coin pack is owned, so its offer is hidden.
        int statusBuyDouble = PlayerPrefs.GetInt("iap_double", 0);
        if (statusBuyDouble == 1)
        {
            obj_DoubleCoin.SetActive(false);
        }

        // A UIManager instance decides which close button is shown and is cached for sound, IAP
        // panel and Escape handling; uiManager is only assigned here.
        if (UIManager.instance != null)
        {
            uiManager = UIManager.instance;
            btnHero.gameObject.SetActive(true);
            btnCloseIngame.gameObject.SetActive(false);
        }
        else
        {
            btnHero.gameObject.SetActive(false);
            btnCloseIngame.gameObject.SetActive(true);
        }

        // With no cached UIManager, the bean video offer is forced visible.
        if (uiManager == null)
        {
            obj_BeanVideo.SetActive(true);
        }

        // Assigning through the setter saves the value again and refreshes txt_beans.
        CountBeans = PlayerPrefs.GetInt("beans",0);

        // Restores the remove-ads timer. ReadTimestamp is only reached after this non-empty check,
        // because an empty string would not parse as a number.
        if (PlayerPrefs.GetString(keytimeRemoveAds) != String.Empty)
        {
            // ReadTimestamp returns the default (now) when the stored number is 0, which would
            // make the remaining time zero.
            unbiasedTimerEndTimestamp = ReadTimestamp(keytimeRemoveAds, UnbiasedTime.Instance.Now().AddSeconds(0));
            timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
            if (timeRemaining.TotalSeconds > 0)
            {
                countdownTime = (int)timeRemaining.TotalSeconds;
            }
            else
            {
                // An expired end time clears the key so the panel is not shown again. The
                // coroutine below then skips its loop, and its ending code clears the key and
                // hides the panel.
                countdownTime = 0;
                PlayerPrefs.SetString(keytimeRemoveAds, String.Empty);
            }
            StartCoroutine(CountDownTimer());
        }
        else
        {
            obj_remove.SetActive(false);
        }



        // Same restore steps for the coin-video cooldown; when no cooldown is saved, its timer
        // panel is hidden.
        if (PlayerPrefs.GetString("Watchedvideo_Shop") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Shop", UnbiasedTime.Instance.Now().AddSeconds(0));
            timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
            if (timeRemainingVideo.TotalSeconds > 0)
            {
                countdowntime_Video = (int)timeRemainingVideo.TotalSeconds;
            }
            else
            {
                countdowntime_Video = 0;
                PlayerPrefs.SetString("Watchedvideo_Shop", string.Empty);
            }
            StartCoroutine(CountDownTimer_Video());
        }
        else
        {
            obj_timeWatchVideo_coin.SetActive(false);
        }


        // Same restore steps for the bean-video cooldown.
        if (PlayerPrefs.GetString("Watchedvideo_ShopBeans") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo_Beans = ReadTimestamp("Watchedvideo_ShopBeans", UnbiasedTime.Instance.Now().AddSeconds(0));
            timeRemainingVideo_Beans = unbiasedTimerEnd_WatchVideo_Beans - UnbiasedTime.Instance.Now();
            if (timeRemainingVideo_Beans.TotalSeconds > 0)
            {
                countdowntime_Video_Beans = (int)timeRemainingVideo_Beans.TotalSeconds;
            }
            else
            {
                countdowntime_Video_Beans = 0;
                PlayerPrefs.SetString("Watchedvideo_ShopBeans", string.Empty);
            }
            StartCoroutine(CountDownTimer_VideoBeans());
        }
        else
        {
            obj_timewatchVideo_bean.SetActive(false);
        }


        // Once the permanent pack is owned, its offer is hidden on every open.
        if (PlayerPrefs.GetInt(keyTimeForever) == 1)
        {
            obj_removeForever.SetActive(false);
        }
        // indexOpenTab applies only to this one open; resetting it means later opens start on tab
        // 0.
        SelectTab(indexOpenTab);
        indexOpenTab = 0;

        SetCoin();
        SetGems();
        // GetCoins and GetGems are FormBase members and receive the gold and gem labels to fill.
        GetCoins(txt_gold);
        GetGems(txt_Gems);
        animCoins.MoveIn();
    }




    public void RestorePurchase()
    {
        CC_Interface.Current.RestorePurchase();
    }

    public void WatchVideoToEarnCoins()
    {
        // An active timer panel means the coin cooldown is still running, so the ad request is
        // skipped.
        if (!obj_timeWatchVideo_coin.activeInHierarchy)
        {
            CC_Interface.Current.ShowVideoAd(5);
        }
    }
    public void WatchVideoToEarnGem()
    {
        // The gem video has no cooldown check here.
        CC_Interface.Current.ShowVideoAd(9);
    }
    public void WatchVideoToEarnBeans()
    {
        // The bean ad is only requested while its cooldown panel is hidden.
        if (!obj_timewatchVideo_bean.activeInHierarchy)
        {
            CC_Interface.Current.ShowVideoAd(7);
        }
    }

    /// <summary>
    /// Runs after a bean video reward. It shows the reward popup, starts a cooldown of
    /// CC_Interface.Current.timeShopBeans seconds, saves its end time, adds one bean through
    /// uiManager.formcoins, then reloads the coin-video cooldown from storage so both timers match.
    /// </summary>
    public void CallBackWatchVideoBean()
    {
        // This label is set from the count before the increment below; the CountBeans setter then
        // rewrites txt_beans with the new raw number.
        txt_beans.text = "" + Utils.ConvertToMoneyString(CountBeans.ToString());
        popInfor.Open();
        popInfor.strInfor = "Congratulations!\n You have received +1 bean";
        // Example: timeShopBeans = 600 gives an end time ten minutes from now and
        // countdowntime_Video_Beans = 600.
        unbiasedTimerEnd_WatchVideo_Beans = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timeShopBeans);
        timeRemainingVideo_Beans = unbiasedTimerEnd_WatchVideo_Beans - UnbiasedTime.Instance.Now();
        WriteTimestamp("Watchedvideo_ShopBeans", unbiasedTimerEnd_WatchVideo_Beans);
        countdowntime_Video_Beans = (int)timeRemainingVideo_Beans.TotalSeconds;
        // A running countdown keeps its panel active after its first tick, so a hidden panel means
        // no loop is running. Starting only then avoids two loops lowering the same counter.
        if (!obj_timewatchVideo_bean.activeInHierarchy)
        {
            StartCoroutine(CountDownTimer_VideoBeans());
        }
        // The bean is added only when a UIManager exists.
        if (uiManager != null)
        {
            uiManager.formcoins.CountBeans++;
        }
        if (PlayerPrefs.GetString("Watchedvideo_Shop") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Shop", UnbiasedTime.Instance.Now().AddSeconds(0));
            timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
            if (timeRemainingVideo.TotalSeconds > 0)
            {
                countdowntime_Video = (int)timeRemainingVideo.TotalSeconds;
            }
            else
            {
                countdowntime_Video = 0;
                PlayerPrefs.SetString("Watchedvideo_Shop", string.Empty);
            }
            if (!obj_timeWatchVideo_coin.activeInHierarchy)
            {
                StartCoroutine(CountDownTimer_Video());
            }
        }
        else
        {
            obj_timeWatchVideo_coin.SetActive(false);
        }
        
    }

    /// <summary>
    /// Starts the coin-video cooldown of CC_Interface.Current.timeShopCoin seconds and saves its
    /// end time. It then reloads the bean-video cooldown from storage the same way
    /// CallBackWatchVideoBean reloads the coin one.
    /// </summary>
    public void CallTimeWatchVideoCoin()
    {
        unbiasedTimerEnd_WatchVideo = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timeShopCoin);
        timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
        WriteTimestamp("Watchedvideo_Shop", unbiasedTimerEnd_WatchVideo);
        countdowntime_Video = (int)timeRemainingVideo.TotalSeconds;
        // A hidden panel means no coin countdown loop is running, so one is started.
        if (!obj_timeWatchVideo_coin.activeInHierarchy)
        {
            StartCoroutine(CountDownTimer_Video());
        }
        if (PlayerPrefs.GetString("Watchedvideo_ShopBeans") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo_Beans = ReadTimestamp("Watchedvideo_ShopBeans", UnbiasedTime.Instance.Now().AddSeconds(0));
            timeRemainingVideo_Beans = unbiasedTimerEnd_WatchVideo_Beans - UnbiasedTime.Instance.Now();
            if (timeRemainingVideo_Beans.TotalSeconds > 0)
            {
                countdowntime_Video_Beans = (int)timeRemainingVideo_Beans.TotalSeconds;
            }
            else
            {
                countdowntime_Video_Beans = 0;
                PlayerPrefs.SetString("Watchedvideo_ShopBeans", string.Empty);
            }
            if (!obj_timewatchVideo_bean.activeInHierarchy)
            {
                StartCoroutine(CountDownTimer_VideoBeans());
            }
        }
        else
        {
            obj_timewatchVideo_bean.SetActive(false);
        }
    }


    /// <summary>
    /// Unity passes true when the app pauses and false when it resumes. On resume, each counter is
    /// recomputed from its saved end time against UnbiasedTime, so any running loop uses the
    /// corrected number on its next tick; no new loops are started here.
    /// </summary>
    void OnApplicationPause(bool isFocus)
    {
        if (isFocus)
        {
            StopCoroutine(CountDownTimer());
            StopCoroutine(CountDownTimer_Video());
            StopCoroutine(CountDownTimer_VideoBeans());
        }
        else
        {
            if (PlayerPrefs.GetString("Watchedvideo_ShopBeans") != string.Empty)
            {
                unbiasedTimerEnd_WatchVideo_Beans = ReadTimestamp("Watchedvideo_ShopBeans", UnbiasedTime.Instance.Now().AddSeconds(0));
                timeRemainingVideo_Beans = unbiasedTimerEnd_WatchVideo_Beans - UnbiasedTime.Instance.Now();
                if (timeRemainingVideo_Beans.TotalSeconds > 0)
                {
                    countdowntime_Video_Beans = (int)timeRemainingVideo_Beans.TotalSeconds;
                }
                else
                {
                    countdowntime_Video_Beans = 0;
                    PlayerPrefs.SetString("Watchedvideo_ShopBeans", string.Empty);
                }
            }
            else
            {
                obj_timewatchVideo_bean.SetActive(false);
            }
            if (PlayerPrefs.GetString("Watchedvideo_Shop") != string.Empty)
            {
                unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Shop", UnbiasedTime.Instance.Now().AddSeconds(0));
                timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
                if (timeRemainingVideo.TotalSeconds > 0)
                {
                    countdowntime_Video = (int)timeRemainingVideo.TotalSeconds;
                }
                else
                {
                    countdowntime_Video = 0;
                    PlayerPrefs.SetString("Watchedvideo_Shop", string.Empty);
                }
            }
            else
            {
                obj_timeWatchVideo_coin.SetActive(false);
            }

            if (PlayerPrefs.GetString(keytimeRemoveAds) != String.Empty)
            {
                unbiasedTimerEndTimestamp = ReadTimestamp(keytimeRemoveAds, UnbiasedTime.Instance.Now().AddSeconds(0));
                timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
                if (timeRemaining.TotalSeconds > 0)
                {
                    countdownTime = (int)timeRemaining.TotalSeconds;
                }
                else
                {
                    countdownTime = 0;
                    PlayerPrefs.SetString(keytimeRemoveAds, String.Empty);
                }
            }
            else
            {
                obj_remove.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the selected tab's sprite and scroll and hides the others. An index outside 0 to
    /// tabs.Length-1 leaves every scroll hidden.
    /// </summary>
    public void SelectTab(int index)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
        }
        for (int i = 0; i < tabs.Length; i++)
        {
            if (i == index)
            {
                tabs[i].overrideSprite = sprTabs_Select[i];
                lstScrolls[i].gameObject.SetActive(true);
            }
            else
            {
                tabs[i].overrideSprite = sprTabs_NotSelect[i];
                lstScrolls[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Slides the coin display out and returns control to gameplay: it unpauses formSaveMe,
    /// refreshes its gem text if it is open, copies CountBeans to formShops and re-enables the
    /// player collider. It then hides the timer panels, the scrolls and, if owned, the
    /// permanent-pack offer before the base close.
    /// </summary>
    public override void Close()
    {
        animCoins.MoveOut();
        GameManager gm = GameManager.instance;
        if (gm != null)
        {
            gm.formSaveMe.pauseRun = false;
            if (gm.formSaveMe.isOpened)
            {
                gm.formSaveMe.txt_GemYouHave.text = "You have " + ConfigManager.instance.Gem;
            }
            // Copies the bean count to the shop form so both forms show the same value.
            gm.formShops.CountBeans = CountBeans;
            gm.gameView.isChangeMap = false;
            // The collider is only re-enabled when a GameView instance exists.
            if (GameView.instance != null && GameView.instance.thePlayer.transform.GetChild(0).gameObject != null)
            {
                GameView.instance.playerView.capsulecoll.enabled = true;
            }
        }

        // Hiding the timer panels means the next Open starts fresh countdowns from the saved end
        // times.
        if (obj_remove.activeInHierarchy)
        {
            obj_remove.SetActive(false);
        }
        if (obj_timewatchVideo_bean.activeInHierarchy)
        {
            obj_timewatchVideo_bean.SetActive(false);
        }
        if (obj_timeWatchVideo_coin.activeInHierarchy)
        {
            obj_timeWatchVideo_coin.SetActive(false);
        }
        if (PlayerPrefs.GetInt(keyTimeForever) == 1)
        {
            obj_removeForever.SetActive(false);
        }
        for (int i = 0; i < lstScrolls.Length; i++)
        {
            lstScrolls[i].gameObject.SetActive(false);
        }
        base.Close();
    }
    protected override void Update()
    {
        // Escape is only handled when a UIManager exists. It closes the info popup first;
        // otherwise it closes this form and opens the home form, but only once cgForm.alpha is
        // exactly 1 (fully faded in).
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (uiManager != null)
            {
                uiManager.PlaySoundClick();
                if (popInfor.isOpened)
                {
                    popInfor.Close();
                }
                else
                {
                    if (cgForm.alpha != 1)
                    {
                        return;
                    }
                    Close();
                    uiManager.img_light.SetActive(false);
                    uiManager.formHome.Open();
                }
            }
        }
        base.Update();
    }
    /// <summary>
    /// Waits one second, lowers countdownTime, then splits it into hours, minutes and seconds and
    /// shows them. The label first changes after one second. When the counter reaches 0, the saved
    /// key is cleared and the panel hidden; with a starting value of 0 this happens at once.
    /// </summary>
    public IEnumerator CountDownTimer()
    {
        while (countdownTime > 0)
        {
            yield return new WaitForSeconds(1f);
            countdownTime--;

            // Example: 3725 gives hour 1, remainder 125, minute 2, second 5, shown as "01:02:05".
            // A 30-day pack starts at 720 hours, so hours can take three digits.
            int hour = countdownTime / 3600;
            int remainder = countdownTime - (hour * 3600);
            int minute = remainder / 60;
            int second = remainder - (minute * 60);

            if (hour < 10)
            {
                strhour = "0" + hour + ":";
            }
            else
            {
                strhour = "" + hour + ":";
            }

            if (minute < 10)
            {
                strminute = "0" + minute + ":";
            }
            else
            {
                strminute = "" + minute + ":";
            }

            if (second < 10)
            {
                strsecond = "0" + second;
            }
            else
            {
                strsecond = "" + second;
            }

            // Shows the panel on the first tick. This is also what the activeInHierarchy checks
            // elsewhere rely on to tell that a loop is running.
            if (!obj_remove.activeInHierarchy)
            {
                obj_remove.SetActive(true);
            }
            txt_time.text = strhour + "" + strminute + "" + strsecond;
        }

        countdownTime = 0;
        PlayerPrefs.SetString(keytimeRemoveAds, string.Empty);
        obj_remove.SetActive(false);
    }

    /// <summary>
    /// Same once-per-second countdown and hh:mm:ss display for the coin-video cooldown; at zero it
    /// clears "Watchedvideo_Shop" and hides the panel.
    /// </summary>
    public IEnumerator CountDownTimer_Video()
    {
        while (countdowntime_Video > 0)
        {
            yield return new WaitForSeconds(1f);
            countdowntime_Video--;

            int hour = countdowntime_Video / 3600;
            int remainder = countdowntime_Video - (hour * 3600);
            int minute = remainder / 60;
            int second = remainder - (minute * 60);

            if (hour < 10)
            {
                strhour_video = "0" + hour + ":";
            }
            else
            {
                strhour_video = "" + hour + ":";
            }

            if (minute < 10)
            {
                strminute_video = "0" + minute + ":";
            }
            else
            {
                strminute_video = "" + minute + ":";
            }

            if (second < 10)
            {
                strsecond_video = "0" + second;
            }
            else
            {
                strsecond_video = "" + second;
            }

            if (!obj_timeWatchVideo_coin.activeInHierarchy)
            {
                obj_timeWatchVideo_coin.SetActive(true);
            }

            txt_TimeCoin.text = strhour_video + "" + strminute_video + "" + strsecond_video;
        }
        countdowntime_Video = 0;
        PlayerPrefs.SetString("Watchedvideo_Shop", string.Empty);
        obj_timeWatchVideo_coin.SetActive(false);
    }

    /// <summary>
    /// Same countdown for the bean-video cooldown; at zero it clears "Watchedvideo_ShopBeans" and
    /// hides the panel.
    /// </summary>
    public IEnumerator CountDownTimer_VideoBeans()
    {
        while (countdowntime_Video_Beans > 0)
        {
            yield return new WaitForSeconds(1f);
            countdowntime_Video_Beans--;

            int hour = countdowntime_Video_Beans / 3600;
            int remainder = countdowntime_Video_Beans - (hour * 3600);
            int minute = remainder / 60;
            int second = remainder - (minute * 60);

            if (hour < 10)
            {
                strhour_Beans = "0" + hour + ":";
            }
            else
            {
                strhour_Beans = "" + hour + ":";
            }

            if (minute < 10)
            {
                strminite_beans = "0" + minute + ":";
            }
            else
            {
                strminite_beans = "" + minute + ":";
            }

            if (second < 10)
            {
                strsecond_beans = "0" + second;
            }
            else
            {
                strsecond_beans = "" + second;
            }

            if (!obj_timewatchVideo_bean.activeInHierarchy)
            {
                obj_timewatchVideo_bean.SetActive(true);
            }

            txt_TimeBean.text = strhour_Beans + "" + strminite_beans + "" + strsecond_beans;
        }
        countdowntime_Video_Beans = 0;
        PlayerPrefs.SetString("Watchedvideo_ShopBeans", string.Empty);
        obj_timewatchVideo_bean.SetActive(false);
    }

    /// <summary>
    /// Shows a loading panel (the UIManager one, or GameManager.instance.loadingIAP when no
    /// UIManager exists), then asks CC_Interface to buy the item. When uiManager.isHackBuyIAP is
    /// set, the success callback is called right away. BuyDoubleCoin, BuyBeans, BuyCoin and BuyGems
    /// use the same steps.
    /// </summary>
    public void BuyRemoveAds(int index)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            // This branch needs GameManager.instance to be non-null.
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(index);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }
    public void BuyDoubleCoin(int index)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(index);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }

    public void BuyBeans(int index)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(index);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }

    /// <summary>
    /// Draws the eight coin packs. When saleEnable is 0, only the base amount is shown. Otherwise
    /// the base amount, the lock image and a boosted amount are shown.
    /// </summary>
    public void SetCoin()
    {
        for (int i = 0; i < 8; i++)
        {
            if (CC_Interface.Current.saleEnable == 0)
            {
                lstTextOnce[i].gameObject.SetActive(true);
                lstTextDefault[i].gameObject.SetActive(false);
                lstTextEarning[i].gameObject.SetActive(false);
                lstImg_Locks[i].gameObject.SetActive(false);
                lstTextOnce[i].text = "" + Utils.ConvertToMoneyString(lstGold[i] + "");
            }
            else
            {
                lstTextOnce[i].gameObject.SetActive(false);
                lstTextDefault[i].gameObject.SetActive(true);
                lstTextEarning[i].gameObject.SetActive(true);
                lstImg_Locks[i].gameObject.SetActive(true);
                // Boosted amount = base + base * propo_sale / 100, truncated. Example: 1000 with
                // propo_sale 20 gives 1000 + 200 = 1200.
                int solanan = lstGold[i] + (int)((lstGold[i] * CC_Interface.Current.propo_sale) / 100f);
                lstTextEarning[i].text = "" + Utils.ConvertToMoneyString(solanan + "");
                lstTextDefault[i].text = "" + Utils.ConvertToMoneyString(lstGold[i] + "");
            }
        }
    }

    /// <summary>
    /// Same layout as SetCoin for the eight gem packs. Sale mode comes from the isSaleGem field,
    /// but the bonus percent still comes from CC_Interface.Current.propo_sale.
    /// </summary>
    public void SetGems()
    {
        for (int i = 0; i < 8; i++)
        {
            // isSaleGem is not set in this class, so its value comes from the inspector or other
            // code.
            if (isSaleGem == 0)
            {
                LsTextGemOnce[i].gameObject.SetActive(true);
                lstTextDefault_gem[i].gameObject.SetActive(false);
                lstTextEarn_Gem[i].gameObject.SetActive(false);
                lstImg_LockGem[i].gameObject.SetActive(false);
                LsTextGemOnce[i].text = "" + Utils.ConvertToMoneyString(lstGem[i] + "");
            }
            else
            {
                LsTextGemOnce[i].gameObject.SetActive(false);
                lstTextDefault_gem[i].gameObject.SetActive(true);
                lstTextEarn_Gem[i].gameObject.SetActive(true);
                lstImg_LockGem[i].gameObject.SetActive(true);

                int solanan = lstGem[i] + (int)((lstGem[i] * CC_Interface.Current.propo_sale) / 100f);
                lstTextEarn_Gem[i].text = "" + Utils.ConvertToMoneyString(solanan + "");
                lstTextDefault_gem[i].text = "" + Utils.ConvertToMoneyString(lstGem[i] + "");
            }
        }
    }

    public void BuyCoin(int id)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(id);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }


    /// <summary>
    /// Applies a remove-ads purchase by id. Ids 22, 23 and 24 add 86400, 604800 and 2592000 seconds
    /// plus 5000, 6000 and 8500 gold; id 25 sets the permanent flag and adds 10000 gold. Then the
    /// gold label is refreshed and the success dialog shown. Any other id changes nothing except
    /// the label and the popup.
    /// </summary>
    public void PurchaseSuccessRemoveAds(int id)
    {
        switch (id)
        {
            case 22:
                // An active timer gets the new time added to its current end time. This depends on
                // unbiasedTimerEndTimestamp having been loaded by Open or a resume. Example: 3
                // hours left plus a day pack gives 27 hours, so countdownTime = 97200.
                if (PlayerPrefs.GetString(keytimeRemoveAds) != String.Empty)
                {
                    unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(24 * 3600);
                }
                else
                {
                    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(24 * 3600);
                }
                timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
                WriteTimestamp(keytimeRemoveAds, unbiasedTimerEndTimestamp);
                // countdownTime is derived again from the new end time, so a loop that is already
                // running counts from the longer value.
                countdownTime = (int)timeRemaining.TotalSeconds;
                ConfigManager.instance.Gold += 5000;
                // A new loop starts only when none is shown as running.
                if (!obj_remove.activeInHierarchy)
                {
                    StartCoroutine(CountDownTimer());
                }
                break;
            case 23:
                if (PlayerPrefs.GetString(keytimeRemoveAds) != String.Empty)
                {
                    unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(7 * 24 * 3600);
                }
                else
                {
                    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(7 * 24 * 3600);
                }
                timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
                WriteTimestamp(keytimeRemoveAds, unbiasedTimerEndTimestamp);
                countdownTime = (int)timeRemaining.TotalSeconds;
                ConfigManager.instance.Gold += 6000;
                if (!obj_remove.activeInHierarchy)
                {
                    StartCoroutine(CountDownTimer());
                }
                break;
            case 24:
                if (PlayerPrefs.GetString(keytimeRemoveAds) != String.Empty)
                {
                    unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(30 * 24 * 3600);
                }
                else
                {
                    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(30 * 24 * 3600);
                }
                timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
                WriteTimestamp(keytimeRemoveAds, unbiasedTimerEndTimestamp);
                countdownTime = (int)timeRemaining.TotalSeconds;
                ConfigManager.instance.Gold += 8500;
                if (!obj_remove.activeInHierarchy)
                {
                    StartCoroutine(CountDownTimer());
                }
                break;
            case 25:
                // Setting the flag to 1 makes Open and Close hide the permanent offer from now on.
                PlayerPrefs.SetInt(keyTimeForever, 1);
                ConfigManager.instance.Gold += 10000;
                obj_removeForever.SetActive(false);
                break;
            default:
                break;
        }
        txt_gold.text = "" + Utils.ConvertToMoneyString(ConfigManager.instance.Gold.ToString());
        // Marks the popup's next display as a success before the dialog is shown.
        popInfor.isSuccess = true;
        if (uiManager != null)
        {
            uiManager.ShowDialogCoin();
        }
    }

    /// <summary>
    /// Adds one week (604800 seconds) to the remove-ads end time and saves it. It does not change
    /// countdownTime or start a loop, so the countdown only shows the new time after the next Open
    /// or resume reads it back.
    /// </summary>
    public void AddRemoveAdsWeek()
    {
        if (PlayerPrefs.GetString(keytimeRemoveAds) != String.Empty)
        {
            unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds((7 * 24 * 3600));
        }
        else
        {
            unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds((7 * 24 * 3600));
        }
        WriteTimestamp(keytimeRemoveAds, unbiasedTimerEndTimestamp);
    }

    public void BuyGems(int id)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(id);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }

    /// <summary>
    /// Reads a DateTime saved by WriteTimestamp. A missing key gives "0", which returns
    /// defaultValue. Callers check for an empty string first, because Convert.ToInt64 cannot parse
    /// one.
    /// </summary>
    private DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        long binary = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        if (binary == 0)
        {
            return defaultValue;
        }
        return DateTime.FromBinary(binary);
    }
    /// <summary>
    /// Saves the time as the string form of DateTime.ToBinary, which DateTime.FromBinary in
    /// ReadTimestamp converts back to a DateTime.
    /// </summary>
    private void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }

}
