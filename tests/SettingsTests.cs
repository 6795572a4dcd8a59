/*
 * Settings and progress are written through VarsManager and Preferences and must come back after
 * Relaunch. The high score is checked to be stored only through SecurePrefs, never as a plain
 * PlayerPrefs entry or readable text. Further tests cover the two banner views, Amazon detection,
 * the newsletter link and keeping the screen awake.
 */
using ELLEDEX.Utils;
using UnityEngine;
using Xunit;

/// <summary>Settings and progress through SecurePrefs, page tracking, the ad banner switches and the device settings.</summary>
public class SettingsTests
{
	// The next launch: the kept managers go, the stored preferences stay.
	internal static void Relaunch()
	{
		// Destroying both kept managers before reloading forces new ones to read the stored
		// values, so the open-game count goes from 1 to 2.
		Object.DestroyImmediate(VarsManager.Instance.gameObject);
		Object.DestroyImmediate(Preferences.Instance.gameObject);
		Engine.LoadScene(Scenes.Game);
		Engine.Frame();
	}

	[Fact]
	public void SettingsSurviveARelaunchAndTheLaunchIsTracked()
	{
		Launch.Game();
		Assert.Contains("menus/launchgame", up.Analytics.pages);
		Assert.Equal(1, Preferences.Instance.NbOpenGames.Value);
		VarsManager v = VarsManager.Instance;
		v.setHighScore(120); v.setCoins(35); v.setMusic(false); v.setSound(false); v.controlsGyro(true);
		Relaunch();
		v = VarsManager.Instance;
		Assert.Equal(2, Preferences.Instance.NbOpenGames.Value);
		Assert.Equal(120, v.getHighScore());
		Assert.Equal(35, v.getCoins());
		Assert.False(v.getMusic() || v.getSound());
		Assert.True(v.controlsGyro());
		Assert.False(PlayerPrefs.HasKey("HIGHSCORE"));
		// The entry stored under that key must contain neither the key name nor the score as
		// readable text.
		Assert.DoesNotMatch("HIGHSCORE|120", PlayerPrefs.GetString("3pWBMddDK2X1O3+", "HIGHSCORE"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void HighScoreOnlyRisesAndReactiveValuesStoreOnlyChanges()
	{
		Launch.Game();
		VarsManager v = VarsManager.Instance;
		// setHighScore returns true and stores only a higher score: 120 is kept, then 80 is
		// refused.
		Assert.True(v.setHighScore(120));
		Assert.False(v.setHighScore(80));
		Assert.Equal(120, v.getHighScore());
		Assert.Equal(120, SecurePrefs.GetInt("HIGHSCORE"));
		Preferences.Instance.Music.Value = false;
		Assert.Equal(0, SecurePrefs.GetInt("music", 1));
		SecurePrefs.SetInt("music", 5);
		// Setting the same false value again stores nothing, so the 5 written directly stays.
		Preferences.Instance.Music.Value = false;
		Assert.Equal(5, SecurePrefs.GetInt("music"));
	}

	[Fact]
	public void BannerShowsHidesSwitchesYieldsToFacebookAndStopsOnceRemoved()
	{
		Launch.Game();
		VarsManager v = VarsManager.Instance;
		var views = up.Adskit.views;
		// Launch creates two banner views, and changeDefaultPub picks which one showPub uses. The
		// Facebook UI hides the banner and gives it back afterwards.
		Assert.Equal(2, views.Count);
		v.showPub();
		Assert.True(views[0].shown);
		v.hidePub();
		Assert.False(views[0].shown);
		v.changeDefaultPub(1); v.showPub();
		Assert.True(views[1].shown && !views[0].shown);
		v.removeAdsWhenFacebookUI(true);
		Assert.False(views[1].shown);
		v.removeAdsWhenFacebookUI(false);
		Assert.True(views[1].shown);
		v.inAppSoRemoveAds(true);
		Assert.False(views[1].shown);
		// After inAppSoRemoveAds, none of the banner calls reaches the Java side any more.
		int calls = up.Phone.calls.Count;
		v.changeDefaultPub(0); v.showPub(); v.hidePub(); v.removeAdsWhenFacebookUI(false);
		Assert.Equal(calls, up.Phone.calls.Count);
	}

	[Fact]
	public void NewsletterAmazonAndScreenSleep()
	{
		Launch.Game();
		VarsManager v = VarsManager.Instance;
		v.newsLetter();
		Assert.Single(Application.openedUrls);
		Assert.False(VarsManager.isAmazon());
		up.Core.isAmazon = true;
		Assert.True(VarsManager.isAmazon());
		// true keeps the screen awake; false gives control back to the system setting.
		v.noDimScreen(true);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		v.noDimScreen(false);
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}
}
