using UnityEngine;

public static class SecurePrefs
{
	public static int GetInt(string key, int defaultValue = 0) { return defaultValue; }
	public static void SetInt(string key, int value) { }
	public static string GetString(string key, string defaultValue) { return defaultValue; }
	public static void SetString(string key, string value) { }
	public static string Encrypt(string name) { return name; }
	public static string RAWGetString(string name) { return ""; }
	public static void reloadKey() { }
}
