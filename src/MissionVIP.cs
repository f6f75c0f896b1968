/*
 * Keeps the VIP mission counters in PlayerPrefs behind properties, so each get reads and each set
 * writes the saved value, with no field in between; a counter never saved reads 0. The first
 * instance to wake survives scene loads, and later copies destroy their own object.
 */
using UnityEngine;

/// <summary>
/// The counters the VIP missions read, saved as they change and kept across scenes.
/// </summary>
public class MissionVIP : MonoBehaviour
{
    public static MissionVIP instance;

    public int TimeWatchVideo
    {
        get { return PlayerPrefs.GetInt("mission_timewatchvideo", 0); }
        // Assigning saves straight away, so counter += n is a read followed by a write of the sum.
        set { PlayerPrefs.SetInt("mission_timewatchvideo", value); }
    }

    public int CoinEarn
    {
        get { return PlayerPrefs.GetInt("mission_coinearn", 0); }
        set { PlayerPrefs.SetInt("mission_coinearn", value); }
    }

    public int MatchWin
    {
        get { return PlayerPrefs.GetInt("mission_matchwin", 0); }
        set { PlayerPrefs.SetInt("mission_matchwin", value); }
    }

    public int OpenSSJGoku
    {
        get { return PlayerPrefs.GetInt("mission_openssjgoku", 0); }
        set { PlayerPrefs.SetInt("mission_openssjgoku", value); }
    }

    public int SpentDollar
    {
        get { return PlayerPrefs.GetInt("mission_spentdollar", 0); }
        set { PlayerPrefs.SetInt("mission_spentdollar", value); }
    }

    public int VipCurrent
    {
        get { return PlayerPrefs.GetInt("mission_vipcurrent", 0); }
        set { PlayerPrefs.SetInt("mission_vipcurrent", value); }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != instance)
        {
            Destroy(gameObject);
        }
    }
}
