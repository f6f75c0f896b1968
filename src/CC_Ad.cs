using UnityEngine;

/// <summary>
/// The game's entry to the ad network: a rewarded video reports back to CC_Interface when it is
/// watched and when it closes.
/// </summary>
public class CC_Ad : MonoBehaviour
{
    public static CC_Ad Current;

    void Awake()
    {
        if (Current == null)
        {
            Current = this;
        }
    }

    public void ShowVideo()
    {
        GoogleMobileAd.ShowRewardedVideo(CC_Interface.Current.OnRewardAdcallback, CC_Interface.Current.HandlerCloseVideo);
    }

    public void ShowInterstitial()
    {
        GoogleMobileAd.ShowInterstitialAd();
    }
}
