using UnityEngine;
using ShadowWarriors2.Constant;

namespace ShadowWarriors2.Data
{
    /// <summary>
    /// One daily task: Type picks the counter (0 matches, 1 wins, 2 free spins, 3 video spins) that
    /// must reach ValueMax; GiftReward is paid once when claimed. The flags save as they are set, so
    /// a reset for a new day is kept.
    /// </summary>
    public class DailyReward
    {
        public int Id;
        public string StrInfor;
        public int Type;
        public int ValueMax;
        public int GiftReward;

        public DailyReward(int id, string strInfor, int type, int valueMax, int giftReward)
        {
            Id = id;
            StrInfor = strInfor;
            Type = type;
            ValueMax = valueMax;
            GiftReward = giftReward;
        }

        public int IsReveal
        {
            get { return PlayerPrefs.GetInt(DataKey.dailyReveal + Id, 0); }
            set { PlayerPrefs.SetInt(DataKey.dailyReveal + Id, value); }
        }

        public int IsClaim
        {
            get { return PlayerPrefs.GetInt(DataKey.dailyClaim + Id, 0); }
            set { PlayerPrefs.SetInt(DataKey.dailyClaim + Id, value); }
        }
    }
}
