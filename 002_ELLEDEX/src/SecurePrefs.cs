using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using ELLEDEX.Managers;
using UnityEngine;

/// <summary>
/// Values kept together in one PlayerPrefs string (the one the cloud save carries), encrypted (AES) under a fixed
/// key; the IV is fixed so that a name always gives the same encrypted name. Each stored change raises the cloud version.
/// </summary>
public static class SecurePrefs
{
	const string KEY = "3pWBMddDK2X1O3+";
	static readonly byte[] cipherKey = {
		0x5e, 0x13, 0xa7, 0x42, 0xd9, 0x0c, 0x71, 0xbe, 0x28, 0xf4, 0x66, 0x93, 0x1d, 0xc2, 0x8a, 0x37,
		0xe1, 0x4f, 0x09, 0xb5, 0x7c, 0x2a, 0xd0, 0x58, 0x96, 0x3e, 0xfb, 0x61, 0x84, 0x1b, 0xca, 0x05 };
	static Aes aes;
	static Dictionary<string, string> values;

	static Aes Cipher()
	{
		if(aes == null) {
			aes = Aes.Create();
			aes.Key = cipherKey;
		}
		return aes;
	}

	static Dictionary<string, string> Values()
	{
		if(values == null || !PlayerPrefs.HasKey(KEY)) reloadKey();
		return values;
	}

	/// <summary>Re-reads the values from their string, after the preferences were replaced.</summary>
	public static void reloadKey()
	{
		values = new Dictionary<string, string>();
		string stored = PlayerPrefs.GetString(KEY, "");
		if(stored == "") return;
		foreach(string line in Decrypt(stored).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
			int i = line.IndexOf(';');
			values[line.Substring(0, i)] = line.Substring(i + 1);
		}
	}

	public static string Encrypt(string name)
	{
		return Convert.ToBase64String(Cipher().EncryptCbc(Encoding.UTF8.GetBytes(name), new byte[16]));
	}

	static string Decrypt(string text)
	{
		return Encoding.UTF8.GetString(Cipher().DecryptCbc(Convert.FromBase64String(text), new byte[16]));
	}

	/// <summary>The string kept under the encrypted name, "" when there is none.</summary>
	public static string RAWGetString(string name) { return PlayerPrefs.GetString(Encrypt(name), ""); }

	public static string GetString(string key, string defaultValue)
	{
		string value;
		return Values().TryGetValue(key, out value) ? value : defaultValue;
	}

	public static void SetString(string key, string value)
	{
		Values()[key] = value;
		StringBuilder builder = new StringBuilder();
		foreach(KeyValuePair<string, string> pair in values) builder.Append(pair.Key).Append(';').Append(pair.Value).Append('\n');
		PlayerPrefs.SetString(KEY, Encrypt(builder.ToString()));
		CloudManager cloud = CloudManager.Instance;
		if(cloud == null) {
			PlayerPrefs.SetInt("cloudversion", PlayerPrefs.GetInt("cloudversion", 0) + 1);
		} else {
			cloud.getCounterCloudVersion();
			cloud.addCounterCloudVersion();
		}
	}
	public static int GetInt(string key, int defaultValue = 0) { return int.Parse(GetString(key, defaultValue.ToString())); }
	public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
}
