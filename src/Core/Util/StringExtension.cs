namespace Core.Util
{
    public static class StringExtension
    {
        /// <summary>
        /// The text as an int by Utils.GetInt's rules: anything that does not parse gives 0.
        /// </summary>
        public static int GetInt(this string str)
        {
            return Utils.GetInt(str);
        }
    }
}
