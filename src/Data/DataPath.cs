namespace Data
{
    /// <summary>
    /// Names of the data files under Resources.
    /// </summary>
    public static class DataPath
    {
        public const string dataGame = "datagame";
        public const string levelData = "leveldata";
        public const string vip = "vip";
    }
}
