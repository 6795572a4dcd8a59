using UnityEngine;

namespace ELLEDEX
{
	/// <summary>
	/// Both helpers return no data: an empty string or null for any url.
	/// </summary>
	public class Web
	{
		public static string downloadTextFile(string url)
		{
			return string.Empty;
		}
		
		public static Texture2D downloadImageFile(string url)
		{
			return null;
		}
	}
}
