/*
 * Results screen opened by GameManager.SetInforEndGame, which also fills its gold and level
 * labels. Opening picks win or lose art for the title and hero, flags unclaimed daily rewards and
 * sets a more-games icon. Each exit button stores a scene index in LoadSceneManager, destroys the
 * AchievementData object, opens the loading form and closes this form, whose Close destroys the
 * ConfigManager object.
 */
using UnityEngine;
using UnityEngine.UI;
using ShadowWarriors2.Data;

public class FormEndGame : FormBase
{
    public Text txt_GoldEarns;
    public Text txt_GoldLevel;
    public Text txt_GoldTotal;
    public Text txt_Level;

    public Image img_Title;
    public Image img_Hero;

    public Sprite[] sprTitles;
    public Sprite[] sprVegeta;
    public Sprite[] sprHero;

    public GEAnim[] lstGeAnim;
    public Button btn_VideoCoin;

    public Image img_chugnnhan;

    public Image imgMoregame;
    public Image img_Notify;

    AchievementData achieData;
    /// <summary>
    /// achieData stays null if AchievementData.instance is null at Start, and the exit buttons then
    /// skip destroying it.
    /// </summary>
    private void Start()
    {
        if (achieData == null)
        {
            achieData = AchievementData.instance;
        }

    }

    public override void Open()
    {
        base.Open();
        CC_Interface.Current.RandomIconMoregame(imgMoregame);
        CheckDaily();
        CheckWinOrLose();
    }

    public void CheckDaily()
    {
        // The notify dot is only switched on here, never off; the loop stops at the first reward
        // revealed but not claimed (IsReveal 1, IsClaim 0).
        GameManager.instance.formDaily.RenderItemAll(DailyrewardData.instance.lst);
        for(int i = 0; i < DailyrewardData.instance.lst.Count; i++)
        {
            DailyReward item = DailyrewardData.instance.lst[i];
            if(item.IsReveal == 1 && item.IsClaim == 0)
            {
                img_Notify.gameObject.SetActive(true);
                break;
            }
        }
    }

    public void WatchVideo()
    {
        CC_Interface.Current.ShowVideoAd(6);
    }

    /// <summary>
    /// Sprite index 1 is the win art and 0 the lose art in every array; a hero index other than 1
    /// or 2 keeps the current hero sprite.
    /// </summary>
    public void CheckWinOrLose()
    {
        if (GameManager.instance.isWin)
        {
            img_Title.overrideSprite = sprTitles[1];
        }
        else
        {
            img_Title.overrideSprite = sprTitles[0];
        }

        if (ConfigManager.instance.IndexHero == 1)
        {
            if (GameManager.instance.isWin)
            {
                img_Hero.overrideSprite = sprHero[1];
            }
            else
            {
                img_Hero.overrideSprite = sprHero[0];
            }
        }else if (ConfigManager.instance.IndexHero == 2)
        {
            if (GameManager.instance.isWin)
            {
                img_Hero.overrideSprite = sprVegeta[1];
            }
            else
            {
                img_Hero.overrideSprite = sprVegeta[0];
            }
        }
    }

    public void BackHome()
    {
        // Scene indexes used by the exit buttons: 0 here, 2 in BackMap, 1 in BackShop.
        LoadSceneManager.current.indexLoad = 0;
        GameManager.instance.soundUI.PlayListSoundUi(2);
        if (achieData != null)
        {
            Destroy(achieData.gameObject);
        }
        GameManager.instance.formLoadingGame.Open();
        Close();
    }

    public void OpenDailyTask()
    {
        GameManager.instance.soundUI.PlayListSoundUi(2);
        GameManager.instance.formDaily.Open();
    }

    public void CloseDaily()
    {
        // Closes only when the daily form is fully visible, alpha exactly 1.
        if (GameManager.instance.formDaily.cgForm.alpha == 1)
        {
            GameManager.instance.formDaily.Close();
        }
    }

    public void BackMap()
    {
        LoadSceneManager.current.indexLoad = 2;
        GameManager.instance.soundUI.PlayListSoundUi(2);

        if (achieData != null)
        {
            Destroy(achieData.gameObject);
        }
        GameManager.instance.formLoadingGame.Open();
        Close();
    }

    public void BackShop()
    {
        LoadSceneManager.current.indexLoad = 1;
        GameManager.instance.soundUI.PlayListSoundUi(2);
        if (achieData != null)
        {
            Destroy(achieData.gameObject);
        }
        GameManager.instance.formLoadingGame.Open();
        Close();
    }

    public override void Close()
    {
        // Every close, including those from the exit buttons, destroys ConfigManager's GameObject.
        Destroy(ConfigManager.instance.gameObject);
        base.Close();
    }

    public void OnclickMoregame()
    {
        CC_Interface.Current.clickMoreGame();
    }
}
