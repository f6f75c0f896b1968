/*
 * Draws the daily-task reward list and pays out claims. RenderItemAll walks the DailyrewardData
 * list and styles the matching row under lstItems by comparing a ConfigManager progress counter
 * with each task's ValueMax, and it marks reached tasks as revealed. RewardDaily adds a row's
 * GiftReward to gold or gems, saves the claim through DailyrewardFactory and switches the row to
 * its claimed look. ResetDaily clears every reveal and claim flag and zeroes the four counters
 * that drive progress. FormHome reads the IsReveal flag set here to decide whether to show its
 * daily badge.
 */
using UnityEngine;
using System.Collections.Generic;
using ShadowWarriors2.Data;
using UnityEngine.UI;

public class FormDailyReward : FormBase 
{
    /// <summary>
    /// Parent with one row per daily task, where row i matches list entry i. Each row's children
    /// are read by fixed index: 1 icon, 2 description, 3 claim button, 4 reward amount, 5 claimed
    /// mark, 6 not-yet-done overlay.
    /// </summary>
    public GameObject lstItems;
    public ConfigManager configManager;
    private DailyrewardData dailyrewardData;
    public PopupInfor popupInfor;
    public GeAnimBottom geanimBottom;
    public Sprite[] lstSprType;
    public Text txt_Time;
    private int timeRemaining;
    private string strhour;
    private string strminute;
    private string strsecond;

    System.DateTime timeReward;

    string keyTimeDaily = "timedaily";
    /// <summary>
    /// Returns row index of lstItems. An index at or past the child count makes GetChild throw, so
    /// the list must not hold more entries than there are rows.
    /// </summary>
    GameObject Item(int index)
    {
        GameObject g = lstItems.transform.GetChild(index).gameObject;

        return g;
    }
  
    /// <summary>
    /// Fills the two singletons lazily so that later calls such as ResetDaily can use them, then
    /// slides the bottom panel in.
    /// </summary>
    public override void Open()
    {
        base.Open(); 
        if(configManager == null)
        {
            configManager = ConfigManager.instance;
        }

        if (dailyrewardData == null)
        {
            dailyrewardData = DailyrewardData.instance;
        }


        geanimBottom.MoveIn();
    }


    /// <summary>
    /// Fetches configManager here as well because FormHome.Open calls this method, and that can run
    /// before this form's Open.
    /// </summary>
    public void RenderItemAll(List<DailyReward> lst)
    {
        if (configManager == null)
        {
            configManager = ConfigManager.instance;
        }

        for (int i = 0; i < lst.Count; i++)
        {
            DailyReward item = lst[i];

            Text txt_Des = Item(i).transform.GetChild(2).GetComponent<Text>();

            Text txt_gold = Item(i).transform.GetChild(4).GetComponent<Text>();

            Image iconCoin = Item(i).transform.GetChild(1).GetComponent<Image>();

            GameObject bntClaim = Item(i).transform.GetChild(3).gameObject;

            GameObject img_slue = Item(i).transform.GetChild(6).gameObject;

            GameObject img_isClaim = Item(i).transform.GetChild(5).gameObject;

            // Child 0 of the claim button is its label; child 1 holds the Button whose
            // interactable flag the branches below toggle.
            Text txt_1 = bntClaim.transform.GetChild(0).GetComponent<Text>();

            int v = 0;
            int w = 0;
            int x = 0;
            int y = 0;
            // Each row starts grey, and a branch below turns the text white once the goal is met.
            txt_Des.text = string.Empty + item.StrInfor;
            txt_Des.color = new Color32(156, 156, 156, 255);

            // Type picks the counter: 0 matches played, 1 matches won, 2 free spins, 3 video
            // spins. Any other type leaves the label and the button state as they were.
            if (item.Type == 0)
            {
                // Progress is capped at ValueMax, which lets an equality test decide GET.
                // CountMatch 3 with ValueMax 5 shows "3/5", while CountMatch 7 is capped to 5 and
                // shows "GET".
                v = configManager.CountMatch < item.ValueMax ? configManager.CountMatch : item.ValueMax;
                txt_1.text = v == item.ValueMax ? "GET" : string.Empty + v+ "/" + item.ValueMax;
                if (v == item.ValueMax)
                {
                    // Reaching the goal marks the task revealed, which FormHome combines with
                    // IsClaim 0 to light its daily badge.
                    if(item.IsReveal == 0)
                    {
                        item.IsReveal = 1;
                    }
                    bntClaim.transform.GetChild(1).GetComponent<Button>().interactable = true;
                    txt_Des.color = new Color32(255, 255, 255, 255);
                    img_slue.SetActive(false);
                }
                else
                {
                    bntClaim.transform.GetChild(1).GetComponent<Button>().interactable = false;
                    txt_Des.color = new Color32(156, 156, 156, 255);
                    img_slue.SetActive(true);
                }
            }
            else if (item.Type == 1)
            {
                // Same rule as type 0, using CountMatchWin.
                w = configManager.CountMatchWin < item.ValueMax ? configManager.CountMatchWin : item.ValueMax;
                txt_1.text = w == item.ValueMax? "GET" : string.Empty + w + "/" + item.ValueMax;
                if (w == item.ValueMax)
                {
                    if (item.IsReveal == 0)
                    {
                        item.IsReveal = 1;
                    }
                    bntClaim.transform.GetChild(1).GetComponent<Button>().interactable = true;
                    txt_Des.color = new Color32(255, 255, 255, 255);
                    img_slue.SetActive(false);

                }
                else
                {
                    bntClaim.transform.GetChild(1).GetComponent<Button>().interactable = false;
                    txt_Des.color = new Color32(156, 156, 156, 255);
                    img_slue.SetActive(true);
                }
            }
            else if (item.Type == 2)
            {
                // Same rule, using the free-spin counter that FormLuckyWheel.Reward increments on
                // every spin.
                x = configManager.SpinWheelFree < item.ValueMax ? configManager.SpinWheelFree : item.ValueMax;
                txt_1.text = x == item.ValueMax ? "GET" : string.Empty + x + "/" + item.ValueMax;
                if (x == item.ValueMax)
                {
                    if (item.IsReveal == 0)
                    {
                        item.IsReveal = 1;
                    }
                    bntClaim.transform.GetChild(1).GetComponent<Button>().interactable = true;
                    txt_Des.color = new Color32(255, 255, 255, 255);
                    img_slue.SetActive(false);

                }
                else
                {
                    bntClaim.transform.GetChild(1).GetComponent<Button>().interactable = false;
                    txt_Des.color = new Color32(156, 156, 156, 255);
                    img_slue.SetActive(true);
                }
            }
            else if (item.Type == 3)
            {
                // Same rule, using SpinWheelVideo.
                y = configManager.SpinWheelVideo < item.ValueMax ? configManager.SpinWheelVideo : item.ValueMax;
                txt_1.text = y == item.ValueMax ? "GET" : string.Empty + y + "/" + item.ValueMax;
                if (y == item.ValueMax)
                {
                    if (item.IsReveal == 0)
                    {
                        item.IsReveal = 1;
                    }
                    bntClaim.transform.GetChild(1).GetComponent<Button>().interactable = true;
                    txt_Des.color = new Color32(255, 255, 255, 255);
                    img_slue.SetActive(false);

                }
                else
                {
                    bntClaim.transform.GetChild(1).GetComponent<Button>().interactable = false;
                    txt_Des.color = new Color32(156, 156, 156, 255);
                    img_slue.SetActive(true);
                }
            }

            txt_gold.text = string.Empty + item.GiftReward;

            // Rewards of 50 or more, paid in gold, get the first sprite; smaller ones get the second.
            if (item.GiftReward >=50)
            {
                iconCoin.overrideSprite = lstSprType[0];
               
            }
            else
            {
                iconCoin.overrideSprite = lstSprType[1];

            }

            // A claimed row overrides the progress styling above: the claim button is hidden and
            // the claimed mark shown, whatever the counter says.
            if (item.IsClaim == 1)
            {
                img_isClaim.SetActive(true);
                img_slue.SetActive(false);
                txt_Des.color = new Color32(255, 255, 255, 255);
                bntClaim.SetActive(false);
            }
            else
            {
                img_isClaim.SetActive(false);
                bntClaim.SetActive(true);
            }
        }
    }
     
    /// <summary>
    /// Hides the timer text and clears the daily badge on whichever screen is present, then slides
    /// the panel out.
    /// </summary>
    public override void Close()
    {
        base.Close();; 
        if (txt_Time.gameObject.activeInHierarchy)
        {
            txt_Time.gameObject.SetActive(false);
        }


        // With a UIManager the home badge is hidden. Otherwise the end-game form's badge is hidden
        // and CheckDaily is called to evaluate it again.
        if (UIManager.instance != null)
        {
            UIManager.instance.formHome.notifi_daily.SetActive(false);
        }
        else
        {
            GameManager.instance.formEndGame.img_Notify.gameObject.SetActive(false);
            GameManager.instance.formEndGame.CheckDaily();
        }

        geanimBottom.MoveOut();
    }
  

    /// <summary>
    /// id indexes both DailyrewardData.instance.lst and the rows under lstItems, so the two must
    /// line up. The click sound goes through the menu sound singleton, or through GameManager when
    /// no UIManager exists.
    /// </summary>
    public void RewardDaily(int id)
    {
        if (UIManager.instance != null)
        {
            Core.Model.Singleton<SoundOnMenu>.Instance.PlaySound(Core.Model.Singleton<SoundOnMenu>.Instance.lstSoundUI[4]);
        }
        else
        {
            GameManager.instance.soundUI.PlayListSoundUi(7);

        }
        // The currency is chosen from the amount alone: a gift of 200 goes to Gold, and a gift of
        // 5 goes to Gem.
        int gift = DailyrewardData.instance.lst[id].GiftReward;

        // Rewards of 50 or more go to gold, smaller ones to gems, as their icon shows.
        if (gift >= 50)
        {
            configManager.Gold += gift;
        }
        else
        {
            configManager.Gem += gift;
        }
        GameObject btn_claim = Item(id).transform.GetChild(3).gameObject;

        DailyrewardFactory dailyRewardFactory = new DailyrewardFactory();

        // The claim is saved first, then IsClaim is set on the in-memory entry. The row is then
        // switched to the same claimed look that RenderItemAll draws, so no full redraw is needed.
        dailyRewardFactory.SaveClaim(id, DailyrewardData.instance.lst);

        DailyrewardData.instance.lst[id].IsClaim = 1;
        btn_claim.SetActive(false);
        Item(id).transform.GetChild(5).gameObject.SetActive(true);
        Item(id).transform.GetChild(6).gameObject.SetActive(false);
        popupInfor.isSuccess = true;
        popupInfor.Open();
    } 
    /// <summary>
    /// Does not redraw the rows, so RenderItemAll must run afterwards to show the reset.
    /// configManager is not fetched here and must already be set by the inspector, Open or
    /// RenderItemAll.
    /// </summary>
    public void ResetDaily()
    {
        if(dailyrewardData == null)
        {
            dailyrewardData = DailyrewardData.instance;
        }
        for (int i = 0; i < dailyrewardData.lst.Count; i++)
        {
            DailyReward item = dailyrewardData.lst[i];
            if (item.IsReveal == 1)
            {
                item.IsReveal = 0;
            }
            if (item.IsClaim == 1)
            {
                item.IsClaim = 0;
            }
        }
        configManager.CountMatch = 0;
        configManager.CountMatchWin = 0;

        configManager.SpinWheelFree = 0;

        configManager.SpinWheelVideo = 0;
    }
}
