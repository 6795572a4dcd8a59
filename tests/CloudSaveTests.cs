/*
 * Sets the signed-in state and slot contents of up.GameServices and the local version in
 * PlayerPrefs, then starts CloudManager and reads back the prefs, slot 0 and the resolve call
 * logged on up.Phone. A save is text: the version on the first line, then one line per key in the
 * form key;encrypted value, held as UTF-16 bytes. Pausing through Engine.ApplicationPause is what
 * makes a save happen.
 */
using System.Collections.Generic;
using System.Text;
using ELLEDEX.Managers;
using UnityEngine;
using Xunit;

/// <summary>CloudManager loads cloud slot 0 at start, saves it on pause and resolves conflicts, through the phone stand-in.</summary>
public class CloudSaveTests
{
	const string Key = "3pWBMddDK2X1O3+";
	/// <summary>
	/// The three values differ only in the coins number, so each one shows which side won.
	/// </summary>
	static readonly string Local = SecurePrefs.Encrypt("coins;1\n"), Cloud = SecurePrefs.Encrypt("coins;2\n"), Server = SecurePrefs.Encrypt("coins;3\n");

	/// <summary>
	/// Encoding.Unicode (UTF-16) matches the way Slot and Resolved decode the bytes.
	/// </summary>
	static byte[] Bytes(string text) { return Encoding.Unicode.GetBytes(text); }

	/// <summary>
	/// This is null when slot 0 was never written.
	/// </summary>
	static string Slot { get { return up.GameServices.slots.TryGetValue(0, out byte[] b) ? Encoding.Unicode.GetString(b) : null; } }

	/// <summary>
	/// The third argument of the last appState_resolve call holds the bytes chosen in a conflict.
	/// FindLast gives null, and this throws, if no such call was made.
	/// </summary>
	static string Resolved { get { return Encoding.Unicode.GetString((byte[])up.Phone.calls.FindLast(c => c.method == "appState_resolve").args[2]); } }

	/// <summary>A launch with the local version and value, the cloud slot holding cloud (and server's in conflict), then CloudManager's Start.</summary>
	static void Start(bool signedIn, int local, string cloud, string server = null)
	{
		// The order matters: a fresh launch first, then service and prefs state, and only then
		// CloudManager, whose Start runs in the frame that follows.
		Launch.Fresh();
		up.GameServices.signedIn = signedIn;
		if (cloud != null) up.GameServices.slots[0] = Bytes(cloud);
		if (server != null) up.GameServices.SetConflict(0, Bytes(server));
		PlayerPrefs.SetInt("cloudversion", local);
		PlayerPrefs.SetString(Key, Local);
		Scenes.New("CloudManager", null, typeof(CloudManager));
		Engine.Frame();
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void NewerCloudReplacesLocalPrefsAndSavesOnPause()
	{
		// Cloud version 5 beats local 2, so the cloud value and version replace the local ones.
		// The slot is then cleared so that only the pause can refill it.
		Start(true, 2, "5\n" + Key + ";" + Cloud + "\n");
		Assert.Equal(Cloud, PlayerPrefs.GetString(Key));
		Assert.Equal(5, PlayerPrefs.GetInt("cloudversion"));
		up.GameServices.slots.Clear();
		Engine.ApplicationPause(true);
		Assert.Equal("5\n" + Key + ";" + Cloud + "\n", Slot);
	}

	[Fact]
	public void OlderCloudLeavesLocalPrefs()
	{
		// Cloud version 1 is below local 3, so local stays, and the pause writes version 3 with
		// the local value.
		Start(true, 3, "1\n" + Key + ";" + Cloud + "\n");
		Assert.Equal(Local, PlayerPrefs.GetString(Key));
		Assert.Equal(3, PlayerPrefs.GetInt("cloudversion"));
		Engine.ApplicationPause(true);
		Assert.Equal("3\n" + Key + ";" + Local + "\n", Slot);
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
		// saveCloud is called before any frame, so nothing has been loaded yet, and the call only
		// logs.
		Scenes.New("CloudManager", null, typeof(CloudManager)).GetComponent<CloudManager>().saveCloud();
		Application.RegisterLogCallback(null);
		Assert.Null(Slot);
		Assert.Contains("No data loaded from cloud", logs);
	}

	[Fact]
	public void AGameSavedOnOnePhoneComesBackOnAFreshOne()
	{
		Launch.Fresh();
		up.GameServices.signedIn = true;
		Engine.LoadScene(Scenes.Game);
		Engine.Frame();
		int version = PlayerPrefs.GetInt("cloudversion");
		VarsManager.Instance.setMusic(false);
		GameManager gm = GameManager.instance;
		Camera.main.transform.position = new Vector3(0, -12, 0);
		gm.destroyAPlayer(gm.players[0].gameObject, true, false);
		Assert.True(gm.gameIsOver);
		Assert.Equal(version + 2, PlayerPrefs.GetInt("cloudversion"));
		string save = Slot;
		Assert.StartsWith(version + 2 + "\n" + Key + ";", save);
		// The pattern fails on any of its three alternatives, so neither those key names nor the
		// score 12 may appear as plain text in the save.
		Assert.DoesNotMatch("HIGHSCORE|setttingmusic|12", save);

		Launch.Fresh();
		up.GameServices.signedIn = true;
		up.GameServices.slots[0] = Bytes(save);
		Engine.LoadScene(Scenes.Game);
		Engine.Frame();
		Assert.Equal(version + 2, PlayerPrefs.GetInt("cloudversion"));
		SettingsTests.Relaunch();
		Assert.Equal(12, VarsManager.Instance.getHighScore());
		Assert.False(VarsManager.Instance.getMusic());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EachStoredValueRaisesTheStoredVersionAndEveryThousandthSaves()
	{
		Launch.Fresh();
		SecurePrefs.SetInt("coins", 1);
		Assert.Equal(1, PlayerPrefs.GetInt("cloudversion"));
		// Launch.Fresh clears the version, and the first SetInt raised it to 1. From 998, one
		// write gives 999 with no save, and the next gives 1000, a multiple of a thousand, which
		// saves.
		Start(true, 998, null);
		SecurePrefs.SetInt("coins", 2);
		Assert.Null(Slot);
		SecurePrefs.SetInt("coins", 3);
		Assert.StartsWith("1000\n" + Key + ";", Slot);
	}

	[Fact]
	public void ConflictKeepsTheHigherVersionAndSavingGoesOn()
	{
		foreach (int v in new[] { 3, 9 })
		{
			string device = "4\n" + Key + ";" + Local + "\n", server = v + "\n" + Key + ";" + Server + "\n";
			Start(true, 0, device, server);
			// The server's 3 loses to the device's 4 and its 9 wins, so both conflict outcomes are
			// checked. The following pause must save the chosen text again.
			string chosen = v > 4 ? server : device;
			Assert.Equal(chosen, Resolved);
			Assert.Equal(v > 4 ? Server : Local, PlayerPrefs.GetString(Key));
			up.GameServices.slots.Clear();
			Engine.ApplicationPause(true);
			Assert.Equal(chosen, Slot);
		}
	}
}
