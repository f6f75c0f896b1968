/*
 * An information popup whose Open picks a success message based on which form is currently open.
 * The strInfor setter pushes the text into txtInfor, so assigning strInfor is how the label
 * changes. OnClickOk first finishes pending game actions before closing: a revive after the
 * save-me offer, or closing the shop after an earned reward.
 */
using UnityEngine;

public class PopupInfor : PopupBase
{
    #region Variable

    public string _strInfor;

    UIManager uiManager;
    #endregion

    #region Properties

    public string strInfor
    {
        get { return _strInfor; }
        set
        {
            _strInfor = value;
            txtInfor.text = _strInfor;
        }
    }
    #endregion

    #region Method

    public override void Close()
    {
        base.Close();
    }

    public override void Open()
    {
        base.Open();
        // The cached uiManager decides the branch. With it, the menu forms are checked; without
        // it, the game's daily form is checked.
        if(UIManager.instance != null)
        {
            uiManager = UIManager.instance;
        }
        if(uiManager != null)
        {
            // The forms are checked in order and the first open one wins. If none matches, or
            // isSuccess is false, the text stays as it was set before.
            if (isSuccess)
            {
                if (UIManager.instance.formcoins.isOpened)
                {
                    strInfor = UIConstant.GlobalData.buy_goldSuccess;
                }
                else if (UIManager.instance.formShop.isOpened)
                {
                    // Names the next level. For example, LvChar 2 gives SSJ 3 has Unlocked.
                    strInfor = "Congratulations!\n SSJ " + (ConfigManager.instance.LvChar + 1) + " has Unlocked";
                }
                else if (UIManager.instance.formAchievement.isOpened || UIManager.instance.formDailyReward.isOpened)
                {
                    strInfor = UIConstant.GlobalData.RewardAchievementSuccess;
                }
                else if (UIManager.instance.formFreeCoins.isOpened)
                {
                    strInfor = UIConstant.GlobalData.RewardedVideo;
                }
            }
        }
        else
        {
            if (isSuccess)
            {
                if(GameManager.instance.formDaily.isOpened)
                {
                    strInfor = UIConstant.GlobalData.RewardAchievementSuccess;
                }
                else
                {
                    strInfor = UIConstant.GlobalData.buy_goldSuccess;
                }
            }
        }
        
    }

    public override void OnClickYes()
    {
        base.OnClickYes();
    }

    public override void OnClickOk()
    {
        GameManager game = GameManager.instance;
        if (game != null)
        {
            // Each flag is reset after use, so one OK runs each pending action only once.
            if (game.isCanReborn)
            {
                game.RebornHero();
                game.formSaveMe.pauseRun = false;
                game.isCanReborn = false;
            }
            if (game.isWatchedEarnBean)
            {
                game.formShops.Close();
                game.isWatchedEarnBean = false;
            }
        }
        base.OnClickOk();
        Close();
    }
    #endregion
}
