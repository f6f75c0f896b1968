using System.Collections.Generic;
using UnityEngine;
using ShadowWarriors2.Data;

/// <summary>
/// The daily tasks, in the order of the rows under FormDailyReward.lstItems, with their saved
/// reveal and claim flags (saved by DailyReward). Kept across scenes.
/// </summary>
public class DailyrewardData : MonoBehaviour
{
    public static DailyrewardData instance;
    public List<DailyReward> lst = new List<DailyReward>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            Load();
        }
        else if (this != instance)
        {
            Destroy(gameObject);
        }
    }

    public void Load()
    {
        lst = new List<DailyReward>
        {
            new DailyReward(0, "Win 1 match", 1, 1, 100),
            new DailyReward(1, "Play 5 matches", 0, 5, 200),
            new DailyReward(2, "Play 10 matches", 0, 10, 300),
            new DailyReward(3, "Win 5 matches", 1, 5, 400),
            new DailyReward(4, "Win 10 matches", 1, 10, 500),
            new DailyReward(5, "Play 20 matches", 0, 20, 2),
            new DailyReward(6, "Spin the lucky wheel 1 time", 2, 1, 100),
            new DailyReward(7, "Watch a video to spin 1 time", 3, 1, 200),
            new DailyReward(8, "Watch a video to spin 3 times", 3, 3, 3),
        };
    }
}
