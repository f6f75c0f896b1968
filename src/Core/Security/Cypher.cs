/*
 * Encodes a string by moving each character a fixed number of places along Constant.RESOURCE and
 * wrapping past the end. Characters not in the table pass through unchanged.
 */
namespace Core.Security
{
	public class Cypher
	{
		private static int	radius = 6;
		public static int RADIUS_HEADER = 6;
		public static int RADIUS_DATA = 10;
		public Cypher (int radius)
		{

		}

		private static string getCharCypher (string res, int radius)
		{
			string str = res;
			// A radius of 62 or more returns empty for every character, so the whole result
			// becomes empty.
			if (radius >= Constant.RESOURCE.Length) {
				return string.Empty;
			}
			if (res.Equals (" ") || res.Equals ("\\")) {
				return res;
			}
			for (int i = 0; i < Constant.RESOURCE.Length; i++) {
				if (ValueOf (Constant.RESOURCE, i).Trim ().Equals (res.Trim ())) {
					int index = Constant.RESOURCE.IndexOf (res.Trim ());
					index = getIndex (index, radius);
					string value = ValueOf (Constant.RESOURCE, index);
					return value;
				}
			}
			return str;
		}

		private static string ValueOf (string res, int index)
		{
			char[] chars = res.ToCharArray ();
			int dem = chars.Length;
			if (index < 0 || index >= dem)
				return string.Empty;
			return chars [index].ToString ();
		}

		/// <summary>
		/// The index wraps only once: with radius 6, index 60 becomes 66 - 62 = 4.
		/// </summary>
		private static int getIndex (int index, int radius)
		{
			index = index + radius;
			if (index >= Constant.RESOURCE.Length) {
				return index - Constant.RESOURCE.Length;
			}
			return index;
		}

		public static string getStringCypher (string resStr, int radius)
		{
			string result = string.Empty;

			for (int i = 0; i < resStr.Length; i++) {
				result += getCharCypher (ValueOf (resStr, i), radius);
			}
			// Spaces pass through unshifted, so leading and trailing spaces are trimmed from the
			// result.
			return result.Trim ();
		}
	}
}
