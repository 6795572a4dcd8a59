/*
 * Fetches list icons for IntroScreenButton, keeping each one as a PNG file under
 * persistentDataPath/imgcache. The file name comes from the URL reduced to letters and digits.
 * getImageCache starts a coroutine that reads the file when one exists and downloads it otherwise.
 * The coroutine then passes the bytes, or null when there are 10 or fewer, to the button together
 * with its name and link.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

using UnityEngine;

public class IntroScreenImageCacheManager : MonoBehaviour
{	private static IntroScreenImageCacheManager instance = null;
	public static IntroScreenImageCacheManager Instance
	{
		get { return instance; }
	}
	
	void Awake()
	{
        if (instance != null && instance != this)
        {
            Destroy(this);
			Destroy(this.gameObject);
			Debug.Log("Destroy ImageCacheManager instance !");
			return;
        }
			
        instance = this;
		
	}
	
	public string getFilename(string url)
	{
		return Txt2Alphanumeric(url);
	}
	
	public bool isUrlInCache(string url)
	{
		string filename = getFilename(url);
		if(filename == string.Empty)
			return false;
		
		return File.Exists(Application.persistentDataPath + "/imgcache/" + filename);
	}
	
	public void saveImageCache(string url, byte[] b)
	{
		
		// Empty data is never written, so a failed download leaves no cache file behind.
		if(b.Length == 0)
		{
			Debug.LogError("Photo vide");
			return;
		}
		
		if (!Directory.Exists(Application.persistentDataPath + "/imgcache/"))
            	Directory.CreateDirectory(Application.persistentDataPath + "/imgcache/");


		
		
		WriteFully(Application.persistentDataPath + "/imgcache/" + getFilename(url), b);
	
	}
	
	public void getImageCache(IntroScreenButton obj, string url, GameObject targetNotify, string callbackFunction, string appName, string urlMarket)
	{
		StartCoroutine(getImageCacheCoroutine(obj, url, targetNotify, callbackFunction, appName, urlMarket));
	}
	
	private IEnumerator getImageCacheCoroutine(IntroScreenButton obj, string url, GameObject targetNotify, string callbackFunction, string appName, string urlMarket)
	{
		byte[] b = null;
		// An empty URL skips both the cache and the network; the button still gets its label and
		// link, but no image.
		if(string.IsNullOrEmpty(url))
		{
			
			b = new byte[0];
			
		}
		else if(isUrlInCache(url))
		{
			
			
			string fname = getFilename(url);
			if(fname == string.Empty)
			{
			
				b = new byte[0];
			
			}
			
			using (FileStream fs = File.OpenRead(Application.persistentDataPath + "/imgcache/" + fname))
			{
				b = ReadFully(fs);
			}
			

			
			if(targetNotify != null)
				targetNotify.SendMessage(callbackFunction, SendMessageOptions.DontRequireReceiver);
			
			
		}
		else
		{
			
			WWW www = new WWW(url);
			
			yield return www;
			
			if(string.IsNullOrEmpty(www.error))
			{
				
				// Whatever the server sent is re-encoded to PNG, so cache files always hold PNG
				// data. Each read of www.texture makes a new texture, freed once encoded.
				Texture2D tex = www.texture;
				b = tex.EncodeToPNG();
				Destroy(tex);
				
				saveImageCache(url, b);
				
				if(targetNotify != null)
					targetNotify.SendMessage(callbackFunction, SendMessageOptions.DontRequireReceiver);
			
			}
			else
			{
			
				
				Debug.LogError("Erreur réseau, pas d'image !");
			
				b = new byte[0];
			
			}
			www.Dispose();
			
		}
		
		
		
		// Any 10 bytes or fewer count as no image, so setImageAndLabelInList leaves the cleared
		// texture alone.
		if(b.Length > 10)
		{
			obj.setImageAndLabelInList(b, appName, urlMarket);
		}
		else
		{
			obj.setImageAndLabelInList(null, appName, urlMarket);
		}
		
	}
	
	public static byte[] ReadFully(Stream input)
    {
        // Copies in 16 KB chunks until Read returns 0.
        byte[] buffer = new byte[16 * 1024];
        using (MemoryStream ms = new MemoryStream())
        {
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }
            return ms.ToArray();
        }
    }
	
	public static void WriteFully(string path, byte[] bytes)
    {
			// FileMode.Create replaces any existing file.
			using (FileStream SourceStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
				SourceStream.Write(bytes, 0, bytes.Length);
    }
	
	public static string Txt2Alphanumeric(string Text)
	{

	if (Text == null){return String.Empty;}
	StringBuilder NS = new StringBuilder();

	string TL =null;
	TL = Text.Trim().ToLower();
	
	for (int i = 0; i <= TL.Length - 1; i ++)
	{
		char C = TL[i];
		if ("abcdefghijklmnopqrstuvwxyz1234567890".Contains(C.ToString()))
		{
			NS.Append(C);
		}	
	}
	return NS.ToString();
	}
	
}
