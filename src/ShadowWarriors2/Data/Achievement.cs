/*
 * One achievement's text, with its reveal and claim flags held as ints.
 */
namespace ShadowWarriors2.Data
{
    public class Achievement
    {
        public string StrInfor;
        public int IsRevaled;
        public int IsClaimed;

        public Achievement(string strInfor)
        {
            StrInfor = strInfor;
        }
    }
}
