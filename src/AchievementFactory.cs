using System.Collections.Generic;
using UnityEngine;
using ShadowWarriors2.Data;
using ShadowWarriors2.Constant;

/// <summary>
/// Sets an achievement's reveal flag on the list and saves it.
/// </summary>
public class AchievementFactory
{
    public void SaveReveal(int id, List<Achievement> lst)
    {
        lst[id].IsRevaled = 1;
        PlayerPrefs.SetInt(DataKey.achievementReveal + id, 1);
    }
}
