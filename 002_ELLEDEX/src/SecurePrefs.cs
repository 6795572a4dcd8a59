using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Values kept in PlayerPrefs under encrypted names, themselves encrypted (AES). The key is made on first use and kept
/// in PlayerPrefs; the IV is fixed so that a name always gives the same stored name.
/// </summary>
public static class SecurePrefs
{
	const string KEY = "securePrefsKey";
	static Aes aes;

	static Aes Cipher()
	{
		if(aes == null || !PlayerPrefs.HasKey(KEY)) reloadKey();
		return aes;
	}

	/// <summary>Re-reads the key, after the preferences were replaced; makes and keeps a new one if there is none.</summary>
	public static void reloadKey()
	{
		aes = Aes.Create();
		string key = PlayerPrefs.GetString(KEY, "");
		if(key == "") PlayerPrefs.SetString(KEY, Convert.ToBase64String(aes.Key));
		else aes.Key = Convert.FromBase64String(key);
	}

	public static string Encrypt(string name)
	{
		return Convert.ToBase64String(Cipher().EncryptCbc(Encoding.UTF8.GetBytes(name), new byte[16]));
	}

	static string Decrypt(string text)
	{
		return Encoding.UTF8.GetString(Cipher().DecryptCbc(Convert.FromBase64String(text), new byte[16]));
	}

	/// <summary>The value as it is stored (encrypted), "" when there is none.</summary>
	public static string RAWGetString(string name) { return PlayerPrefs.GetString(Encrypt(name), ""); }

	public static string GetString(string key, string defaultValue)
	{
		string raw = RAWGetString(key);
		return raw == "" ? defaultValue : Decrypt(raw);
	}

	public static void SetString(string key, string value) { PlayerPrefs.SetString(Encrypt(key), Encrypt(value)); }
	public static int GetInt(string key, int defaultValue = 0) { return int.Parse(GetString(key, defaultValue.ToString())); }
	public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
}
