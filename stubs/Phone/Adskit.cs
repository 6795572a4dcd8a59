// Stand-in for the plugin's Java class up/Adskit: the ad views added (type, position, shown); interstitials are only recorded.
using System.Collections.Generic;

namespace up
{
	public static class Adskit
	{
		public class View
		{
			public string id;
			public int type, pos, x, y;
			public bool shown;
		}

		public static readonly List<View> views = new List<View>();

		public static void addAdView(string id, int type, int pos) { views.Add(new View { id = id, type = type, pos = pos }); }
		public static void addAdView(string id, int type, int x, int y) { views.Add(new View { id = id, type = type, x = x, y = y }); }
		public static void showAds(int index) { views[index].shown = true; }
		public static void hideAds(int index) { views[index].shown = false; }
		public static void moveAds(int index, int pos) { views[index].pos = pos; }
		public static void requeryAds(int index) { }
		public static void addInterstitialAd(string adUnitId) { }
		public static void preloadInterstitialAd(int index) { }
		public static void showInterstitialAd(int index) { }
	}
}
