/*
 * Exact, case-sensitive search of a string array; a null array throws.
 */
namespace TorteRo.Common
{
	public class StringArrayContainsHelper
	{
		public static bool Contains(string[] array, string key)
		{
			foreach (string s in array)
			{
				if (s == key)
					return true;
			}
			return false;
		}
	}
}
