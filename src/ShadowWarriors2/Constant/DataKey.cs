namespace ShadowWarriors2.Constant
{
    /// <summary>
    /// PlayerPrefs keys of the daily task flags and the achievements' reveal flag; the row id
    /// follows the prefix.
    /// </summary>
    public static class DataKey
    {
        public const string dailyReveal = "daily_reveal";
        public const string dailyClaim = "daily_claim";
        public const string achievementReveal = "achievement_reveal";
    }
}
