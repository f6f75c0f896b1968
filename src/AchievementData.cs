/*
 * Builds the fixed list of achievements and fills each one's reveal flag from PlayerPrefs, keyed
 * by its position in the list. The first instance to wake keeps itself across scenes and loads;
 * any later copy destroys its own object, so instance and lst stay with the first one.
 */
using System.Collections.Generic;
using UnityEngine;
using ShadowWarriors2.Data;
using ShadowWarriors2.Constant;

/// <summary>
/// The achievements with their saved reveal flags, on the object "AchievementManager". Kept across scenes.
/// </summary>
public class AchievementData : MonoBehaviour
{
    public static AchievementData instance;
    public List<Achievement> lst = new List<Achievement>();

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

    void Load()
    {
        lst = new List<Achievement>
        {
            new Achievement("Win your first match"),
            new Achievement("Unlock the first transform of Son-Kuh"),
            new Achievement("Unlock SSJ 5 of Son-Kuh"),
            new Achievement("Unlock SSJ 10 of Son-Kuh"),
            new Achievement("Unlock SSJ 15 of Son-Kuh"),
            new Achievement("Unlock SSJ 20 of Son-Kuh"),
            new Achievement("Unlock the first transform of Bejita"),
            new Achievement("Unlock SSJ 5 of Bejita"),
            new Achievement("Unlock SSJ 10 of Bejita"),
            new Achievement("Unlock SSJ 15 of Bejita"),
            new Achievement("Unlock SSJ 20 of Bejita"),
        };
        for (int i = 0; i < lst.Count; i++)
        {
            // The index i is the saved key's suffix, so inserting or reordering rows would move
            // saved flags onto other achievements; a row never saved reads 0.
            lst[i].IsRevaled = PlayerPrefs.GetInt(DataKey.achievementReveal + i, 0);
        }
    }
}
