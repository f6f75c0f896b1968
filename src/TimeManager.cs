/*
 * Singleton that stores a watch-video cooldown end time in PlayerPrefs under "Watchedvideo", with
 * ReadTimestamp and WriteTimestamp keeping DateTime values as ToBinary strings.
 */
using UnityEngine;
using System;


public class TimeManager : AMN_Singleton<TimeManager> {

    DateTime unbiasedTimerEndTimestamp;
    TimeSpan timeRemaining;
    float countdowntime_Video;
	

    // Use this for initialization
    void Start()
    {

    }
    #region security
    DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        string timestring = PlayerPrefs.GetString(key, "0");
        long timestamp = System.Convert.ToInt64(timestring);
        if (timestamp == 0)
        {
            return defaultValue;
        }
        return DateTime.FromBinary(timestamp);
    }

    void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }
    #endregion
    public void CallTimeWatchVideoCoin(){


        unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timeToWatchFree);
        timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
        WriteTimestamp("Watchedvideo", unbiasedTimerEndTimestamp);//Timeremain.
        
        // Whole seconds left, truncated: with timeToWatchFree 300 this is 300, or 299 if the clock
        // moved between the two Now calls.
        countdowntime_Video = (int)timeRemaining.TotalSeconds;

    }
}
