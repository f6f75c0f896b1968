/*
 * Runs once-per-day logic on start, keyed by the UnbiasedTime day of year stored in PlayerPrefs
 * under "DAY". On first run it only records the day. On a new day it resets daily state, totals
 * the VIP benefits for every level up to the player's, and grants them through a gift popup. On
 * the same day it restores the free removal count and records reveals for match milestones. After
 * any of these it clears the "keytimeRemove" timer once that time has passed.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Core.Model;

public class TimeDaily : MonoBehaviour {
    private Text txt_time;
    public FormDailyReward formDaily;
    public FormVIP formVip;

    /// <summary>
    /// Totals of VIP gold, beans and gems, filled on a new day and granted by OpenGiftDaily.
    /// </summary>
    bool isAddGold, isAddBeans, isAddGem;

    int goldadd, beansadd, gemsadd;
    private int timeRemaining;
    string strOpened = "dailyopened";
    public PopupGift popupGift;
    ConfigManager configManager;
    private int isOpen;

    [SerializeField]
    public DailyrewardData dailyData;
    // Use this for initialization
    void Start()
    {
        int today = UnbiasedTime.Instance.Now().DayOfYear;
        if (configManager == null) {
            configManager = ConfigManager.instance;
        }
        // A stored 0 means no day has been saved yet.
        if (PlayerPrefs.GetInt("DAY", 0) == 0)
        {
           
            PlayerPrefs.SetInt("DAY", today);
            isOpen = PlayerPrefs.GetInt(strOpened, 0);
        }
        else if (PlayerPrefs.GetInt("DAY", 0) != today)
        {
            formDaily.ResetDaily();
            ConfigManager.instance.FreeRemovedown = 0;
            // The opened flag is cleared first, so isOpen reads 0 below and the gift depends only
            // on the VIP level.
            PlayerPrefs.SetInt(strOpened, 0);
           
            DailyrewardData.instance.Load();

            // vip 

            isOpen = PlayerPrefs.GetInt(strOpened, 0);
            int vipLevel = ConfigManager.instance.Vip;
            if (vipLevel > 0 && isOpen == 0)
            {

                // Sums the benefits of VIP classes 0 to vipLevel - 1; e.g. level 2 with gold 100
                // in class 0 and 50 in class 1 grants 150 gold.
                for (int i = 0; i < vipLevel; i++)
                {
                    for (int j = 0; j < formVip.lst_VipClass[i].lstBenefits.Count; j++)
                    {
                        VipBenefit benefit = formVip.lst_VipClass[i].lstBenefits[j];

                        if (benefit.typeBenefit == 0)
                        {
                            goldadd += benefit.valueGift;

                        }
                        else if (benefit.typeBenefit == 1)
                        {
                            beansadd += benefit.valueGift;
                        }
                        else if (benefit.typeBenefit == 2)
                        {
                            // Type 2 adds its value in free removals; type 3 is ignored.
                            ConfigManager.instance.FreeRemovedown += benefit.valueGift;
                        }
                        else if (benefit.typeBenefit == 4)
                        {
                            gemsadd += benefit.valueGift;
                        }

                    }// end for


                }
                OpenGiftDaily();


            }//end if


            // Saved after the grant, so later starts on the same day take the else branch.
            PlayerPrefs.SetInt("DAY", today);
        }//end else if
        else
        {


            ConfigManager.instance.FreeRemovedown = PlayerPrefs.GetInt("freeRemoveDown",0);
            // SAVE RESULT DAILY REWARD
                DailyrewardFactory Faction = new DailyrewardFactory();
               
                // Only the exact counts listed trigger a reveal, each passing its index with
                // dailyData.lst to SaveReveal.
                switch(configManager.CountMatch)
                {
                    case 5:
                        Faction.SaveReveal(1,dailyData.lst);
                        break;
                    case 10:
                        Faction.SaveReveal(2,dailyData.lst);
                    break;
                    case 20:
                    Faction.SaveReveal(5,dailyData.lst);
                    break;
                }    
                switch(configManager.CountMatchWin)
                {
                case 1:
                    Faction.SaveReveal(0,dailyData.lst);
                    break;
                case 5:
                    Faction.SaveReveal(3,dailyData.lst);
                    break;
                case 10:
                    Faction.SaveReveal(4,dailyData.lst);
                    break;
                }


            
        }//end else
        // remove time

        if (PlayerPrefs.GetString("keytimeRemove", string.Empty) != string.Empty)
        {
            // The default is now, so a stored "0" counts as expired and is cleared.
            DateTime unbiasedTimerEndRemove = ReadTimestamp("keytimeRemove",
UnbiasedTime.Instance.Now().AddSeconds(0));
            TimeSpan timeRemainingRemove = unbiasedTimerEndRemove - UnbiasedTime.Instance.Now();
            double timeRemainingRemove2 = timeRemainingRemove.TotalSeconds;
            if (timeRemainingRemove2 <= 0)
            {
                PlayerPrefs.SetString("keytimeRemove", string.Empty);

            }
        }

    }
    public void OpenGiftDaily()
    {

        int isOpen = PlayerPrefs.GetInt(strOpened, 1);

            // Writes each total to the popup as "+N" and adds it: gold and gems to configManager,
            // which Start sets first, and beans to the "beans" PlayerPrefs value.
            popupGift.lstTextGift[0].text = "+" + goldadd;
            configManager.Gold += goldadd;
            popupGift.lstTextGift[1].text = "+" + beansadd;
             int beans = PlayerPrefs.GetInt("beans", 0);
                beans += beansadd;
                PlayerPrefs.SetInt("beans", beans);

            popupGift.lstTextGift[2].text = "+" + gemsadd;
          
            configManager.Gem += gemsadd;
            popupGift.isGiftDaily = true;

            popupGift.Open();
    }

    private DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        string timestring = PlayerPrefs.GetString(key, "0");
        // Reads a DateTime stored with ToBinary as a decimal string; 0 returns defaultValue, and a
        // non-numeric string makes Convert.ToInt64 throw.
        long timestamp = Convert.ToInt64(timestring);
        if (timestamp == 0)
        {
            return defaultValue;
        }
        return DateTime.FromBinary(timestamp);
    }


}
