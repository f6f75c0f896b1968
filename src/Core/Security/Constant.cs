/*
 * Holds the 62-character table that Cypher shifts characters through.
 */
namespace Core.Security
{
	public class Constant
	{
		public static string RESOURCE = "abcdefghiJklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

		public Constant ()
		{
		}
	}
}
