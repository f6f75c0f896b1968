using System.Collections.Generic;
using ShadowWarriors2.Data;

/// <summary>
/// Sets a daily task's flag on the list; DailyReward saves it.
/// </summary>
public class DailyrewardFactory
{
    public void SaveReveal(int id, List<DailyReward> lst)
    {
        lst[id].IsReveal = 1;
    }

    public void SaveClaim(int id, List<DailyReward> lst)
    {
        lst[id].IsClaim = 1;
    }
}
