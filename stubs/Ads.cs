// Stand-in for the ad plug-ins (GoogleMobileAd, namespace EasyMobile): a rewarded video is always
// ready; ShowRewardedVideo plays it for VideoSeconds on the frame loop, then reports it watched and
// closed. Interstitials are logged.
using System;
using System.Collections;
using UnityEngine;

namespace EasyMobile { public static class Marker { } }

public class GoogleMobileAd : MonoBehaviour
{
    public static float VideoSeconds = 2f;
    public static bool IsRewardedVideoReady { get { return true; } }

    public static void ShowRewardedVideo(Action watched, Action closed)
    {
        var player = new GameObject("AdVideo").AddComponent<GoogleMobileAd>();
        DontDestroyOnLoad(player.gameObject);
        player.StartCoroutine(player.Play(watched, closed));
    }

    public static void ShowInterstitialAd() { Debug.Log("Ad: interstitial shown"); }

    IEnumerator Play(Action watched, Action closed)
    {
        Debug.Log("Ad: video playing");
        yield return new WaitForSecondsRealtime(VideoSeconds);
        Debug.Log("Ad: video watched");
        watched();
        closed();
        Destroy(gameObject);
    }
}
