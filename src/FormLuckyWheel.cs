/*
 * Lucky-wheel screen that slides in and out and pays prizes by slot id. The isPlaying flag, set
 * through IsPlaying, blocks closing by Escape or by button while a spin runs. Closing also waits
 * until the form is fully visible. Reward counts every spin toward the free-spin daily task before
 * it applies the prize.
 */
using UnityEngine;
using UnityEngine.UI;
public class FormLuckyWheel : FormBase {

    public bool isPlaying;
    public GEAnimSpin animSpin;
    public override void Open()
	{
        animSpin.MoveIn();
		base.Open();
	}

    public override void Close()
    {
        animSpin.MoveOut();
        
        base.Close();
    }
    protected override void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
             if (!isPlaying && cgForm.alpha == 1)
            {
                Close();
                UIManager.instance.PlaySoundClick();
                UIManager.instance.formHome.Open();

            }
           
        }
        base.Update();
    }
    public void CloseWheel()
    {
        if (!isPlaying && cgForm.alpha == 1)
        {
            Close();
            UIManager.instance.PlaySoundClick();
            UIManager.instance.formHome.Open();

        }
    }


    /// <summary>
    /// Only requests video ad 1; nothing here starts a spin.
    /// </summary>
    public void WatchToSpin()
    {
        CC_Interface.Current.ShowVideoAd(1);
    }

    public void IsPlaying(bool isPlay)
    { 
        isPlaying = isPlay;
    }


    /// <summary>
    /// id is the prize slot. Slots 0 and 4 raise LvChar and OpenSSJGoku by 1 and 2, and slots 2 and
    /// 7 add 200 and 500 gold plus the same to CoinEarn. Slot 3 adds one to CountBeans, 6 adds one
    /// gem, and 1 calls AddRemoveAdsWeek. Slot 5 or any unlisted id gives only the counter
    /// increment.
    /// </summary>
    public void Reward(int id)
    {
        // Incremented for every id, so each call advances daily task type 2 in FormDailyReward.
        ConfigManager.instance.SpinWheelFree++;
        switch (id)
        {
            case 0:
                ConfigManager.instance.LvChar += 1;
                MissionVIP.instance.OpenSSJGoku += 1;

                break;
            case 1:
                UIManager.instance.formcoins.AddRemoveAdsWeek();
                break;
            case 2:
                ConfigManager.instance.Gold += 200;
                MissionVIP.instance.CoinEarn += 200;

                break;
            case 3:
                UIManager.instance.formcoins.CountBeans += 1;

                break;
            case 4:
                ConfigManager.instance.LvChar += 2;
                MissionVIP.instance.OpenSSJGoku += 2;
                break;
            case 5:

                break;
            case 6:
                ConfigManager.instance.Gem += 1;

                break;
            case 7:
                ConfigManager.instance.Gold += 500;
                MissionVIP.instance.CoinEarn += 500;

                break;

                }

    }

}
