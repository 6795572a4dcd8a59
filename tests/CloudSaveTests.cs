using System.Collections.Generic;
using System.Text;
using ELLEDEX.Managers;
using UnityEngine;
using Xunit;

/// <summary>CloudManager loads cloud slot 0 at start, saves it on pause and resolves conflicts, through the phone stand-in.</summary>
public class CloudSaveTests
{
	const string Key = "3pWBMddDK2X1O3+";

	static byte[] Bytes(string text) { return Encoding.Unicode.GetBytes(text); }

	static string Slot { get { return up.GameServices.slots.TryGetValue(0, out byte[] b) ? Encoding.Unicode.GetString(b) : null; } }

	static string Resolved { get { return Encoding.Unicode.GetString((byte[])up.Phone.calls.FindLast(c => c.method == "appState_resolve").args[2]); } }

	/// <summary>A launch with the local version and value, the cloud slot holding cloud (and server's in conflict), then CloudManager's Start.</summary>
	static void Start(bool signedIn, int local, string cloud, string server = null)
	{
		Launch.Fresh();
		up.GameServices.signedIn = signedIn;
		if (cloud != null) up.GameServices.slots[0] = Bytes(cloud);
		if (server != null) up.GameServices.SetConflict(0, Bytes(server));
		PlayerPrefs.SetInt("cloudversion", local);
		PlayerPrefs.SetString(Key, "local");
		Scenes.New("CloudManager", null, typeof(CloudManager));
		Engine.Frame();
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void NewerCloudReplacesLocalPrefsAndSavesOnPause()
	{
		Start(true, 2, "5\n" + Key + ";cloud\n");
		Assert.Equal("cloud", PlayerPrefs.GetString(Key));
		Assert.Equal(5, PlayerPrefs.GetInt("cloudversion"));
		up.GameServices.slots.Clear();
		Engine.ApplicationPause(true);
		Assert.Equal("5\n" + Key + ";cloud\n", Slot);
	}

	[Fact]
	public void OlderCloudLeavesLocalPrefs()
	{
		Start(true, 3, "1\n" + Key + ";cloud\n");
		Assert.Equal("local", PlayerPrefs.GetString(Key));
		Assert.Equal(3, PlayerPrefs.GetInt("cloudversion"));
		Engine.ApplicationPause(true);
		Assert.Equal("3\n" + Key + ";local\n", Slot);
	}

	[Fact]
	public void SavesOnlyOnceLoadedAndSignedIn()
	{
		Start(false, 3, null);
		Engine.ApplicationPause(true);
		Assert.Null(Slot);

		var logs = new List<string>();
		Launch.Fresh();
		up.GameServices.signedIn = true;
		Application.RegisterLogCallback((text, stack, type) => logs.Add(text));
		Scenes.New("CloudManager", null, typeof(CloudManager)).GetComponent<CloudManager>().saveCloud();
		Application.RegisterLogCallback(null);
		Assert.Null(Slot);
		Assert.Contains("No data loaded from cloud", logs);
	}

	[Fact]
	public void ConflictKeepsTheHigherVersion()
	{
		Start(true, 0, "4\n" + Key + ";local\n", "3\n" + Key + ";server\n");
		Assert.Equal("4\n" + Key + ";local\n", Resolved);
		Start(true, 0, "4\n" + Key + ";local\n", "9\n" + Key + ";server\n");
		Assert.Equal("9\n" + Key + ";server\n", Resolved);
		Assert.Equal(Resolved, Slot);
	}
}
