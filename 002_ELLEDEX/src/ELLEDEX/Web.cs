using UnityEngine;

namespace ELLEDEX
{
	/// <summary>
	/// Downloads a text or an image (decoded by Texture2D.LoadImage) over HTTP.
	/// </summary>
	public class Web
	{
		static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();

		public static string downloadTextFile(string url)
		{
			return client.GetStringAsync(url).Result;
		}
		
		public static Texture2D downloadImageFile(string url)
		{
			Texture2D tex = new Texture2D(2, 2);
			tex.LoadImage(client.GetByteArrayAsync(url).Result);
			return tex;
		}
	}
}
