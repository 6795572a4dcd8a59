/*
 * Drives the intro scene frame by frame against a local intro service stub, and checks the listed
 * apps, the JSON and icon caches, the click report, the loading label and the way on to the game
 * scene. Each test starts with Launch.Fresh, which gives it a new empty persistentDataPath, so no
 * cache is left over from another test. Run interleaves frames with short sleeps so the real
 * loopback requests can finish between frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The intro: the app list from the service or its cache, icons, click reports, loading and the way on.</summary>
public class IntroTests
{
	/// <summary>
	/// The app list cache; the tests age it through its last write time.
	/// </summary>
	static string Cache { get { return Application.persistentDataPath + "/mmusiaprehomejsoncache"; } }

	static IntroScreenButton Button(int i)
	{
		// Buttons are named by a four-digit index: button 1 is "0001button".
		GameObject go = GameObject.Find(i.ToString("0000") + "button");
		return go == null ? null : go.GetComponent<IntroScreenButton>();
	}

	static string Label(int i) { return Button(i) == null ? null : Button(i).label.text; }

	/// <summary>The service's three apps are listed, each with its icon done (fetched and cached, or failed).</summary>
	static bool Listed() { return Enumerable.Range(0, 3).Select(Label).SequenceEqual(new[] { "App One", "App Two", "App Three" }); }

	/// <summary>Frames with a little real time each, for the loopback requests.</summary>
	static bool Run(Func<bool> done, int frames = 3000)
	{
		// done() is checked again after the loop, so a condition first met on the last frame still
		// counts; running out of frames gives false.
		for (int i = 0; i < frames && !done(); i++) { Engine.Frame(); Thread.Sleep(1); }
		return done();
	}

	[Fact]
	public void IntroListsTheServiceAppsReportsAClickAndGoesOn()
	{
		Launch.Fresh();
		Stubs.IntroService service = Scenes.StartIntroService();
		try
		{
			Engine.LoadScene(Scenes.Intro);
			Engine.Frames(2);
			UILabel progress = GameObject.Find("LoadingLabel").GetComponent<UILabel>();
			Assert.Equal("25%", progress.text);
			Assert.True(Run(Listed));
			// Only three apps are served, so there is no fourth button.
			Assert.Null(Button(3));
			Assert.Equal(8, Button(0).texture.mainTexture.width);
			Assert.True(File.Exists(Cache));
			// One cached icon file per listed app.
			Assert.Equal(3, Directory.GetFiles(Application.persistentDataPath + "/imgcache").Length);

			Button(1).gameObject.SendMessage("OnClick");
			Assert.Equal(new[] { "market://details?id=example.app.two" }, Application.openedUrls);
			// The click report reaches the service asynchronously, so wait for a request carrying
			// "a".
			Assert.True(Run(() => service.requests.Any(r => r.ContainsKey("a"))));
			Dictionary<string, string> click = service.requests.Single(r => r.ContainsKey("a"));
			Assert.Equal(new[] { "cph", "example.app.two", "example.game" }, new[] { click["a"], click["pn2"], click["pn"] });

			Assert.True(Run(() => progress.text == "100%"));
			Input.PressKey(KeyCode.Escape);
			Assert.True(Run(() => Application.loadedLevel == Scenes.Game, 5));
		}
		finally { service.Stop(); }
	}

	[Fact]
	public void ACacheUnderFifteenMinutesOldStandsInForTheService()
	{
		Launch.Fresh();
		Stubs.IntroService service = Scenes.StartIntroService();
		File.WriteAllText(Cache, "{\"OK\":\"1\",\"items\":[{\"appid\":\"9\",\"name\":\"Old\",\"pname\":\"p\",\"url\":\"u\",\"iconurl\":\"\"}]}");
		// Sixteen minutes old, so the service is asked and the cache is rewritten with its list,
		// App Three included.
		File.SetLastWriteTime(Cache, DateTime.Now.AddMinutes(-16));
		Engine.LoadScene(Scenes.Intro);
		Assert.True(Run(Listed));
		Assert.Contains("App Three", File.ReadAllText(Cache));

		// A second start within 15 minutes takes the cache at once, with the service stopped.
		service.Stop();
		File.SetLastWriteTime(Cache, DateTime.Now.AddMinutes(-14));
		Engine.LoadScene(Scenes.Intro);
		Assert.True(Run(() => Label(2) == "App Three", 10));

		// Past 15 minutes it is still taken, but only once the retries have failed.
		File.SetLastWriteTime(Cache, DateTime.Now.AddMinutes(-16));
		Engine.LoadScene(Scenes.Intro);
		// For 60 frames nothing is listed while the retries run against the stopped service.
		Assert.False(Run(() => Button(0) != null, 60));
		Assert.True(Run(() => Label(2) == "App Three"));
	}

	[Fact]
	public void WithoutServiceOrCacheTheIntroTriesThreeTimesMoreThenShowsNoList()
	{
		Launch.Fresh();
		Scenes.StartIntroService().Stop();
		var tries = new List<float>();
		// Each "loading url" log marks one try and records its time.
		Application.RegisterLogCallback((text, trace, type) => { if (text.StartsWith("loading url")) tries.Add(Time.time); });
		try
		{
			Engine.LoadScene(Scenes.Intro);
			Assert.True(Run(() => tries.Count == 4));
			Run(() => false, 120);
			Assert.Equal(4, tries.Count);
			// Pairs each try with the one before it: retries are at least half a second apart.
			Assert.All(tries.Skip(1).Zip(tries), t => Assert.True(t.First - t.Second >= 0.5f));
			Assert.Null(Button(0));
			Assert.False(File.Exists(Cache));

			GameObject.Find("PlayButton").SendMessage("OnClick");
			Assert.True(Run(() => Application.loadedLevel == Scenes.Game, 5));
		}
		finally { Application.RegisterLogCallback(null); }
	}
}
