/*
 * Keeps the player's currency, level progress, match counters and hero data in memory, and saves
 * each value as soon as its property setter runs. Most values go to PlayerPrefs, while hero data
 * goes through DataManager. Awake keeps the first instance alive across scene loads and destroys
 * later copies. Start seeds or reloads hero data, then reads every stored value back through the
 * setters. Purchase and video reward callbacks add coins, beans or gems and refresh the shop UI.
 * They use UIManager's forms when uiManager is set, and GameManager's shop form otherwise.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
using Core.Model;
using Core.Util;
using DG.Tweening;

public class ConfigManager : MonoBehaviour
{
    #region gia tri
    /// <summary>
    /// Static access point that ButtonTransform and UIManager read from.
    /// </summary>
    public static ConfigManager instance;
    /// <summary>
    /// Backing fields are public, so assigning one directly changes the value without the save that
    /// the matching property performs.
    /// </summary>
    public int _gold;
    public int gem;
    public int _levelCurrent;
    public int _levelPre;
    public int _chapterCurrent;
    public int _indexOpenMenu;
    public int _countMatch;
    public int _countMatchWin;
    public int _countMatchLose;
    public int _vip;
    public int freeRemovedown;
    public int spinWheelFree;
    public int spinWheelVideo;
    public int checkMatchLose;

    public int _indexHero;
    public int _lvChar;
    public int _unlockTransform;

    /// <summary>
    /// Each property below stores its backing field and saves it at once; its key must match the
    /// key Start reads back.
    /// </summary>
    public int CountMatch
    {
        get { return _countMatch; }
        set
        {
            _countMatch = value;
            PlayerPrefs.SetInt("countmatch", _countMatch);
        }
    }

    /// <summary>
    /// Besides saving, the setter pushes the value to MissionVIP.instance, so that object must
    /// exist whenever Vip is assigned, Start included.
    /// </summary>
    public int Vip
    {
        get { return _vip; }
        set
        {
            _vip = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.key_VipCurrent, _vip);
            MissionVIP.instance.VipCurrent = _vip;
        }
    }
    public int CountMatchWin
    {
        get { return _countMatchWin; }
        set
        {
            _countMatchWin = value;
            PlayerPrefs.SetInt("countmatchwin", _countMatchWin);
        }
    }

    public int CountMatchLose
    {
        get { return _countMatchLose; }
        set
        {
            _countMatchLose = value;
            PlayerPrefs.SetInt("countmatchlose", _countMatchLose);
        }
    }

    public int indexOpenMenu
    {
        get { return _indexOpenMenu; }
        set
        {
            _indexOpenMenu = value;
            PlayerPrefs.SetInt("indexOpenMenu", _indexOpenMenu);
        }
    }

    /// <summary>
    /// The key is the levelCurrent name with ChapterCurrent appended, so each chapter keeps its own
    /// level; in chapter 2 the value goes under that name followed by 2. ChapterCurrent must be set
    /// before this property is written or loaded.
    /// </summary>
    public int LevelCurrent
    {
        get { return _levelCurrent; }
        set
        {
            _levelCurrent = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.levelCurrent + ChapterCurrent, _levelCurrent);
        }
    }

    /// <summary>
    /// Uses the same per-chapter key scheme as LevelCurrent, with the levelPre name.
    /// </summary>
    public int LevelPre
    {
        get { return _levelPre; }
        set
        {
            _levelPre = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.levelPre + ChapterCurrent, _levelPre);
        }
    }

    public int ChapterCurrent
    {
        get { return _chapterCurrent; }
        set
        {
            _chapterCurrent = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.chapterCurrent, _chapterCurrent);
        }
    }

    public int Gold
    {
        get { return _gold; }
        set
        {
            _gold = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.key_gold, _gold);
        }
    }
    /// <summary>
    /// Saved through DataManager under the idChar key rather than with PlayerPrefs directly.
    /// </summary>
    public int IndexHero
    {
        get { return _indexHero; }
        set
        {
            _indexHero = value;
            DataManager.SetIndexHero(UIConstant.GlobalData.idChar, _indexHero);
        }
    }
    /// <summary>
    /// Saved per hero using the current IndexHero, so IndexHero must be assigned first; SetDataChar
    /// and GetDataChar both keep that order.
    /// </summary>
    public int LvChar
    {
        get { return _lvChar; }

        set
        {
            _lvChar = value;
            DataManager.SetLevelCharacter(IndexHero, _lvChar);
        }
    }
    /// <summary>
    /// Also keyed by IndexHero; UIManager.OpenStoryMode checks it for 1 when the hero index is 2.
    /// </summary>
    public int UnlockTransform
    {
        get { return _unlockTransform; }
        set
        {
            _unlockTransform = value;
            DataManager.SetUnlockTrans(IndexHero, _unlockTransform);
        }
    }
    public int Gem
    {
        get { return gem; }
        set
        {
            gem = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.key_gem, gem);
        }
    }

    public int FreeRemovedown {
        get { return freeRemovedown; }
        set
        {
            freeRemovedown = value;
            PlayerPrefs.SetInt("freeRemoveDown", freeRemovedown);
        }
    }
    /// <summary>
    /// This setter keeps the value only in memory; unlike the properties above, it writes nothing
    /// to PlayerPrefs.
    /// </summary>
    public int SpinWheelFree
    {
        get { return spinWheelFree; }
        set { spinWheelFree = value;
            
        }
    }

    /// <summary>
    /// Memory-only, like SpinWheelFree.
    /// </summary>
    public int SpinWheelVideo
    {
        get { return spinWheelVideo; }
        set { spinWheelVideo = value;
            
        }
    }
    #endregion
    #region menu
    /// <summary>
    /// Menu background whose sprite SetMapMenu replaces.
    /// </summary>
    public Image bg;
    #endregion
    /// <summary>
    /// Holds the datagame text resource parsed as JSON; it is filled only on the first-launch
    /// branch of Start.
    /// </summary>
    JsonData jsonvale;
    /// <summary>
    /// Only the first instance keeps itself and is carried across scenes by DontDestroyOnLoad; any
    /// other instance destroys its own GameObject.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);

        }
        else if (this != instance)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Cached in Start from UIManager.instance; when it is null, most purchase and reward paths use
    /// GameManager.instance.formShops instead.
    /// </summary>
    UIManager uiManager;

    void Start()
    {
        // isFirstLoad defaults to 0, so the first run seeds hero 1 at level 1 with transform
        // unlock 1, then sets the flag; later runs read the saved hero data.
        if (PlayerPrefs.GetInt("isFirstLoad", 0) == 0) {
            string tamp = string.Empty;
            var file = Resources.Load("datagame") as TextAsset;
            tamp = file.ToString();
            jsonvale = JsonMapper.ToObject(tamp);
            SetDataChar(1, 1, 1);
            PlayerPrefs.SetInt("isFirstLoad",1);
        } else {
            GetDataChar();
        }

        //kiem tra tu man thua xem co flow ra ngoai home k
        if (LoadSceneManager.current == null) {
            // Clearing the stored value here makes the CountMatchLose load below read 0 whenever
            // no LoadSceneManager exists.
            PlayerPrefs.SetInt("countmatchlose", 0);
        }
        // The chapter is loaded first because the level keys on the next two lines include it.
        ChapterCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.chapterCurrent, 0);
        LevelCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent + ChapterCurrent, 0);
        LevelPre = PlayerPrefs.GetInt(UIConstant.GlobalData.levelPre + ChapterCurrent, 0);

        // Each value is loaded through its property, so each load also writes the same value back
        // to PlayerPrefs.
        CountMatch = PlayerPrefs.GetInt("countmatch", 0);
        CountMatchWin = PlayerPrefs.GetInt("countmatchwin", 0);
        CountMatchLose = PlayerPrefs.GetInt("countmatchlose", 0);
        indexOpenMenu = PlayerPrefs.GetInt("indexOpenMenu", 0);

        // A player with no saved values starts with 500 gold and 3 gems.
        Gold = PlayerPrefs.GetInt(UIConstant.GlobalData.key_gold, 500);
        Gem = PlayerPrefs.GetInt(UIConstant.GlobalData.key_gem, 3);
        // Assigning Vip also updates MissionVIP, which must already be available at this point.
        Vip = PlayerPrefs.GetInt(UIConstant.GlobalData.key_VipCurrent, 0);

        // Stays null in a scene without a UIManager instance, which sends later purchase and
        // reward calls down their GameManager branches.
        if (uiManager == null) {
            uiManager = UIManager.instance;
        }
    }

    /// <summary>
    /// Reads the hero index first because the level and unlock values are looked up per hero.
    /// </summary>
    public void GetDataChar() {
        IndexHero = DataManager.GetIndexHero(UIConstant.GlobalData.idChar); 
        LvChar = DataManager.GetLevelCharacter(IndexHero);
        UnlockTransform = DataManager.GetUnlockTransform(IndexHero);
    }

    /// <summary>
    /// Assigns the hero before the level and unlock, so those two setters save under the new hero.
    /// </summary>
    public void SetDataChar(int idChar, int lv, int unlockTrans) {
        IndexHero = idChar;
        LvChar = lv;
        UnlockTransform = unlockTrans;
    }
    /// <summary>
    /// Goes through Gold so the new total is saved; a negative amount lowers it.
    /// </summary>
    public void AddCoin(int coins)
    {
        Gold = Gold + coins;
    }

    /// <summary>
    /// Stores the iap_double flag, then shows the success popup and hides the double-coin offer in
    /// whichever shop is available.
    /// </summary>
    public void PurchaseSuccessDoubleCoin()
    {
        PlayerPrefs.SetInt("iap_double",1);
        if (uiManager == null)
        {
            GameManager gameManager = GameManager.instance;
            gameManager.formShops.popInfor.isSuccess = true;
            gameManager.formShops.popInfor.strInfor = "Your Purchase was successful";
            gameManager.formShops.popInfor.Open();
            gameManager.formShops.obj_DoubleCoin.SetActive(false);
        }
        else
        {
            uiManager.formcoins.popInfor.isSuccess = true;
            uiManager.formcoins.popInfor.strInfor = "Your Purchase was successful";
            uiManager.formcoins.popInfor.Open();
            uiManager.formcoins.obj_DoubleCoin.SetActive(false);
        }
    }
    /// <summary>
    /// id indexes the shop's lstGold. With sale off, the listed amount is added. With sale on, the
    /// propo_sale percentage is added on top and truncated: 333 coins at 15 gives 333 + (int)49.95
    /// = 382. The same amount is also added to MissionVIP.CoinEarn.
    /// </summary>
    public void PurchaseSuccessCoin(int id)
    {
        // On the UIManager path the popup is marked as a success here; the GameManager path does
        // it after the gold is added.
        if (uiManager != null) {
            uiManager.formcoins.popInfor.isSuccess = true;
        }
        if (CC_Interface.Current.saleEnable == 0)
        {
            if (uiManager != null)
            {
                Gold += uiManager.formcoins.lstGold[id];
                MissionVIP.instance.CoinEarn+= uiManager.formcoins.lstGold[id];
            }
            else 
            {
                Gold +=GameManager.instance.formShops.lstGold[id];
                MissionVIP.instance.CoinEarn += GameManager.instance.formShops.lstGold[id];
            }
        }
        else
        {
            int coinAdd = 0;
            if (uiManager != null)
            {
                coinAdd= uiManager.formcoins.lstGold[id] + (int)(uiManager.formcoins.lstGold[id] * CC_Interface.Current.propo_sale / 100f);
            }
            else 
            {
                coinAdd= GameManager.instance.formShops.lstGold[id] + (int)(GameManager.instance.formShops.lstGold[id] * CC_Interface.Current.propo_sale / 100f);
                
            }
            Gold += coinAdd;
            MissionVIP.instance.CoinEarn += coinAdd;

        }
        // With UIManager, the gold label is refreshed only if the coin form is open, then its
        // popup is shown; without it, the shop label is updated unconditionally.
        if (uiManager != null)
        {
            if (uiManager.formcoins.isOpened)
            {
                uiManager.formcoins.txt_gold.text = "" + Utils.ConvertToMoneyString(Gold.ToString());
            }
            uiManager.ShowDialogCoin();
        }
        else 
        {
            GameManager.instance.formShops.popInfor.isSuccess = true;
            GameManager.instance.formShops.txt_gold.text = "" + Utils.ConvertToMoneyString(Gold.ToString());
            GameManager.instance.formShops.popInfor.Open();
        }
    }

    /// <summary>
    /// Bean products start at id 8, so id 8 reads index 0 of lstBeansAdd and lstGoldAddbeans, and
    /// id 9 reads index 1. The UIManager branch adds gold as well as beans; the GameManager branch
    /// adds beans only.
    /// </summary>
    public void PurchaseSuccessBeans(int id)
    {
        if (uiManager != null) 
        {
            uiManager.formcoins.popInfor.isSuccess = true;
            uiManager.formcoins.CountBeans+= uiManager.formcoins.lstBeansAdd[id-8];
            Gold += uiManager.formcoins.lstGoldAddbeans[id-8];
            if (uiManager.formcoins.isOpened)
            {
                uiManager.formcoins.txt_gold.text = "" + Utils.ConvertToMoneyString(Gold.ToString());
            }
            uiManager.ShowDialogCoin();
        }
        else 
        {
            GameManager gameManager = GameManager.instance;
            gameManager.formShops.popInfor.isSuccess = true;
            gameManager.formShops.CountBeans += gameManager.formShops.lstBeansAdd[id - 8];
            if (gameManager.formShops.isOpened)
            {
                gameManager.formShops.txt_gold.text = "" + Utils.ConvertToMoneyString(Gold.ToString());
            }
            gameManager.formShops.popInfor.Open();
        }
    }

    /// <summary>
    /// id picks the reward: 0, 5 and 8 give 200 gold, 3 restores a level, 9 and 10 give one gem,
    /// and other ids do nothing. Ids 0, 8 and 10 use uiManager without a null check, so they need a
    /// scene with UIManager. TimeWatchVideo is raised only while it is below 10.
    /// </summary>
    public void RewardSuccessVideo(int id) {
        if (id == 0)
        {
            Gold += 200;
            if (MissionVIP.instance.TimeWatchVideo < 10)
            {
                MissionVIP.instance.TimeWatchVideo+= 1;
            }
            if (uiManager.formFreeCoins.isOpened)
            {
                uiManager.formFreeCoins.txt_coins.text = "" + Utils.ConvertToMoneyString(Gold.ToString());
                uiManager.formFreeCoins.CallTimeWatchVideoCoin();
            }
            uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received 200 coins";
            uiManager.ShowDialogCoin();
        }
        else if (id == 3)   //Use res remove down
        {
            // Acts only when LevelPre is ahead: with LevelPre 5 and LevelCurrent 4, LevelCurrent
            // becomes 5 and LevelPre becomes 4, both saved under the current chapter's keys.
            if (LevelPre > LevelCurrent)
            {
                LevelCurrent = LevelPre;
                // Keeps LevelPre from becoming -1 when the restored level is 0.
                if (LevelCurrent != 0)
                {
                    LevelPre = LevelCurrent - 1;
                }
                if (MissionVIP.instance.TimeWatchVideo < 10)
                {
                    MissionVIP.instance.TimeWatchVideo += 1;
                }
                UIManager.instance.popupRemoveDown.DelayCloseRemove();
            }
        }
        else if (id == 5)
        {
            // Shop video reward; refreshes the label and restarts the video timer in whichever
            // shop form is present.
            Gold += 200;
            if (uiManager != null)
            {
                if (uiManager.formcoins.isOpened)
                {
                    uiManager.formcoins.txt_gold.text = "" + Utils.ConvertToMoneyString(Gold.ToString());
                }
                uiManager.formcoins.CallTimeWatchVideoCoin();
                if (MissionVIP.instance.TimeWatchVideo < 10)
                {
                    MissionVIP.instance.TimeWatchVideo += 1;
                }
                uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received 200 coins"; ;
                uiManager.ShowDialogCoin();
            }
            else {
                GameManager gameManager = GameManager.instance;
                gameManager.formShops.txt_gold.text = "" + Utils.ConvertToMoneyString(Gold.ToString());
                gameManager.formShops.CallTimeWatchVideoCoin();
                if (MissionVIP.instance.TimeWatchVideo < 10)
                {
                    MissionVIP.instance.TimeWatchVideo += 1;
                }
                Debug.Log("m vao day k");
                gameManager.formShops.popInfor.strInfor = "Congratulations!\n You have received 200 coins";
                gameManager.formShops.popInfor.Open();
            }
        }
        else if (id == 8)
        {
            Gold +=200;
            if (MissionVIP.instance.TimeWatchVideo < 10)
            {
                MissionVIP.instance.TimeWatchVideo += 1;
            }
            if (uiManager.formFreeCoins.isOpened)
            {
                uiManager.formFreeCoins.txt_coins.text = "" + Utils.ConvertToMoneyString(Gold.ToString());
            }
            // Also restarts the story level popup's video timer when the story form is open.
            if (uiManager.formStoryPlay.isOpened)
            {
                uiManager.formStoryPlay.popupLevel.CallTimeWatchVideoCoin();
            }
            uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received 200 coins";
            uiManager.ShowDialogCoin();
        }
        else if (id == 9)
        {
            // The gem reward opens its popup directly instead of going through ShowDialogCoin.
            Gem = Gem + 1;
            if (uiManager != null)
            {
                uiManager.formcoins.txt_Gems.text = "" + Utils.ConvertToMoneyString(Gem.ToString());
                uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received +1 Gem";
                uiManager.formcoins.popInfor.Open();
            }
            else {
                GameManager.instance.formShops.txt_Gems.text = "" + Utils.ConvertToMoneyString(Gem.ToString());
                GameManager.instance.formShops.popInfor.strInfor = "Congratulations!\n You have received +1 Gem";
                GameManager.instance.formShops.popInfor.Open();
            }
        }
        else if (id == 10)
        {
            Gem = Gem + 1;
            // Reads the gem field, which holds the value the Gem setter has just stored.
            uiManager.formFreeCoins.txt_Gems.text = "" + Utils.ConvertToMoneyString(gem.ToString());
            uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received +1 Gem";
            uiManager.formcoins.popInfor.Open();
        }
    }

    /// <summary>
    /// Gem products start at id 14, so id 14 reads lstGem[0]. The sale bonus works like the coin
    /// bonus: 50 gems at 10 gives 50 + 5 = 55. The UIManager branch checks formcoins.isSaleGem,
    /// while the GameManager branch checks CC_Interface.Current.saleEnable.
    /// </summary>
    public void PurchaseSuccessGems(int id)
    {
        if (uiManager != null)
        {
            uiManager.formcoins.popInfor.isSuccess = true;
            if (uiManager.formcoins.isSaleGem == 0)
            {
                Gem = Gem + uiManager.formcoins.lstGem[id-14];
            }
            else 
            {
                Gem = Gem + uiManager.formcoins.lstGem[id - 14]+(int)(uiManager.formcoins.lstGem[id - 14]*CC_Interface.Current.propo_sale/100f);
            }
            if (uiManager.formcoins.isOpened)
            {
                uiManager.formcoins.txt_Gems.text = "" + Utils.ConvertToMoneyString(Gem.ToString());
            }
            uiManager.ShowDialogCoin();
        }
        else {
            GameManager gameManager = GameManager.instance;
            gameManager.formShops.popInfor.isSuccess = true;
            if (CC_Interface.Current.saleEnable == 0)
            {
                Gem += gameManager.formShops.lstGem[id-14];
            }
            else {
                Gem += gameManager.formShops.lstGem[id - 14] + (int)(gameManager.formShops.lstGem[id - 14] * CC_Interface.Current.propo_sale / 100f);
            }
            if (gameManager.formShops.isOpened)
            {
                gameManager.formShops.txt_Gems.text = "" + Utils.ConvertToMoneyString(Gem.ToString());
            }
            gameManager.formShops.popInfor.Open();
            // Keeps the save-me screen's gem count current when that screen is open during the
            // purchase.
            if (gameManager.formSaveMe.isOpened) {
                gameManager.formSaveMe.txt_GemYouHave.text = "You have " + Gem;
            }
        }
        
    }
    /// <summary>
    /// Loads the sprite at Background/bg_ plus id from Resources, so id 0 gives Background/bg_0. A
    /// missing asset yields null, and a null overrideSprite leaves the Image showing its normal
    /// sprite.
    /// </summary>
    public void SetMapMenu(int id)
    {
        string path = "Background/bg_" + id + "";
        Sprite s = Resources.Load<Sprite>(path);
        bg.overrideSprite = s;
    }
}
