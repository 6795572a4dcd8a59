/*
 * Checks each ELLEDEX.AndroidPlugin wrapper against up.Phone.calls, which keeps every call with
 * its class, method and decoded arguments. Tests also read what the up classes keep: ad views,
 * tracked pages, scores, the shown screens and whether a player is signed in. Last reads the
 * newest call. Signatures that do not match a Java method must throw, and repeated calls must keep
 * working over a long session.
 */
using System;
using System.Globalization;
using System.Linq;
using ELLEDEX.AndroidPlugin;
using Xunit;

/// <summary>The plugin bridge reaches the phone's Java side (the phone stand-in) with its arguments decoded by the JNI signatures.</summary>
public class PluginBridgeTests
{
	static up.Phone.Call Last { get { return up.Phone.calls.Last(); } }

	[Fact]
	public void AdskitAddsMovesShowsAndHidesViews()
	{
		Launch.Fresh();
		// The banner type arrives as 1, and the combined position flags as one int, 34. Moving to
		// BOTTOM later stores 8.
		Adskit.addAdView("unit", Adskit.AdType.BANNER, Adskit.AdPos.TOP | Adskit.AdPos.CENTER_HORIZONTAL);
		Assert.Equal("up/Adskit.addAdView", Last.cls + "." + Last.method);
		Assert.Equal(new object[] { "unit", 1, 34 }, Last.args);
		Adskit.showAds(0);
		Assert.True(up.Adskit.views[0].shown);
		Adskit.moveAds(0, Adskit.AdPos.BOTTOM);
		Adskit.hideAds(0);
		Assert.Equal(8, up.Adskit.views[0].pos);
		Assert.False(up.Adskit.views[0].shown);
		Adskit.addInterstitialAd("inter");
		Adskit.preloadInterstitialAd(0);
		Adskit.showInterstitialAd(0);
		// Skip(4) passes over addAdView, showAds, moveAds and hideAds.
		Assert.Equal(new[] { "addInterstitialAd", "preloadInterstitialAd", "showInterstitialAd" }, up.Phone.calls.Skip(4).Select(c => c.method));
	}

	[Fact]
	public void AnalyticsTracksPages()
	{
		Launch.Fresh();
		Assert.True(Analytics.track("menus/launchgame"));
		Assert.Equal(new[] { "menus/launchgame" }, up.Analytics.pages);
	}

	[Fact]
	public void CoreGivesThisMachinesLocaleAndCarriesStrings()
	{
		Launch.Fresh();
		CultureInfo culture = CultureInfo.CurrentCulture;
		// The culture is restored in finally, so later tests keep the machine's own. With fr-CA
		// the calls give "CA", "fr" and "fr_CA".
		CultureInfo.CurrentCulture = new CultureInfo("fr-CA");
		try { Assert.Equal("CA fr fr_CA", Core.getCountry() + " " + Core.getLanguage() + " " + Core.getLocale()); }
		finally { CultureInfo.CurrentCulture = culture; }
		up.Core.screenDensity = 1.5f;
		// dpi multiplies by the screen density read through getDPI: 2 × 1.5 = 3.
		Assert.Equal(3f, Core.dpi(2));
		Assert.Equal("getDPI", Last.method);
		Core.showBrowser("http://127.0.0.1/");
		Core.share("msg", "subject", "title");
		// Skip(4) passes over the country, language, locale and DPI calls, leaving the URL and the
		// three share strings.
		Assert.Equal(new object[] { "http://127.0.0.1/", "msg", "subject", "title" }, up.Phone.calls.Skip(4).SelectMany(c => c.args));
	}

	[Fact]
	public void GameServicesSignsInAndCarriesLongsArraysAndNulls()
	{
		Launch.Fresh();
		GameServices.signIn();
		Assert.True(GameServices.isSignedIn());
		GameServices.Leaderboards.submitScore("board", 120L);
		// The score reaches the Java side as a long in the second argument.
		Assert.Equal(120L, Last.args[1]);
		Assert.Equal(120L, up.GameServices.scores["board"]);
		GameServices.Events.loadByIds(true, new[] { "a", "b" });
		Assert.Equal(new[] { "a", "b" }, (string[])Last.args[1]);
		GameServices.Snapshots.commitAndClose(1000L, "save", null, new byte[] { 1 });
		// A null byte array stays null on the Java side.
		Assert.Null(Last.args[2]);
		GameServices.Requests.showSend(GameServices.Requests.Type.TYPE_GIFT, null, 7, null, "gift");
		Assert.Equal("requets_showSend", Last.method);
	}

	[Fact]
	public void FontGivesATextureOfTheLastSize()
	{
		Launch.Fresh();
		byte[] texture = Font.makeTexture("Hi", 20, -1, 1);
		// The texture has four bytes per pixel of the last width and height.
		Assert.Equal(Font.getLastTextureWidth() * Font.getLastTextureHeight() * 4, texture.Length);
		Assert.NotEmpty(texture);
	}

	[Fact]
	public void InappPurchaseRequestReachesThePhone()
	{
		Launch.Fresh();
		Inapp.requestPurchase(Inapp.Testing.ITEM_PURCHASED);
		Assert.Equal(Inapp.Testing.ITEM_PURCHASED, Last.args[0]);
	}

	[Fact]
	public void ZalriviaScreensAreShown()
	{
		Launch.Fresh();
		Zalrivia.showAbout("t", "<b>x</b>");
		Zalrivia.showMoreGames();
		Zalrivia.showOtherGames();
		Zalrivia.showNews();
		Zalrivia.showAsk4Rate();
		Assert.Equal(new object[] { "t", "<b>x</b>" }, up.Phone.calls[0].args);
		Assert.Equal(new[] { "about", "moreGames", "otherGames", "news", "ask4Rate" }, up.Zalrivia.shown);
	}

	/// <summary>Each call, made again and again as a long session makes it, frees the phone's local references it takes.</summary>
	[Fact]
	public void RepeatedCallsKeepThePhonesLocalReferenceTableFromFilling()
	{
		Launch.Fresh();
		var calls = new Action[]
		{
			() => Analytics.track("menus/launchgame"),
			() => Font.makeTexture("Hi", 20, -1, 1),
			() => Font.getLastTextureWidth(),
			() => GameServices.isSignedIn(),
			() => GameServices.Leaderboards.submitScore("board", 1L),
			() => GameServices.Events.loadByIds(true, new[] { "a", "b" }),
			() => GameServices.AppState.updateImmediate(0, new byte[] { 1 }),
			() => GameServices.Snapshots.commitAndClose(1000L, "save", new byte[] { 1 }, new byte[] { 2 }),
			() => Adskit.addInterstitialAd("inter"),
			() => Core.getLocale(),
		};
		// Ten calls, each made 600 times, must all reach the Java side: 6000 recorded calls.
		foreach (Action call in calls)
			for (int n = 0; n < 600; n++)
				call();
		Assert.Equal(6000, up.Phone.calls.Count);
	}

	[Fact]
	public void ASignatureTheJavaSideLacksFails()
	{
		Launch.Fresh();
		IntPtr cls = UnityEngine.AndroidJNI.FindClass("up/GameServices");
		// An int where Java takes a long, a wrong return type or a wrong argument list must each
		// throw. None of them is recorded as a call.
		Assert.ThrowsAny<Exception>(() => UnityEngine.AndroidJNI.GetStaticMethodID(cls, "leaderboards_submitScore", "(Ljava/lang/String;I)V"));
		Assert.ThrowsAny<Exception>(() => UnityEngine.AndroidJNI.GetStaticMethodID(cls, "isSignedIn", "()V"));
		Assert.ThrowsAny<Exception>(() => UnityEngine.AndroidJNI.GetStaticMethodID(cls, "requests_showSend", "(I[BI[BLjava/lang/String;)V"));
		Assert.Empty(up.Phone.calls);
	}
}
