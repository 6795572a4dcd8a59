using UnityEngine;
using ELLEDEX.AndroidPlugin;

namespace ELLEDEX
{
	/// <summary>
	/// The game's facade over the plugin: page tracking, the ad banners, the leaderboards and the store page.
	/// One instance is kept across scenes; at start it adds one banner view per ad unit id.
	/// </summary>
	public class PluginScriptBase : MonoBehaviour
	{
		public static PluginScriptBase Instance;

		public string[] adUnitIds; // one banner view each; changeDefaultPub picks one by index
		public string[] leaderboardIds; // submitScore's board is an index in it

		int currentPub = 0;

		void Awake()
		{
			if(Instance != null && Instance != this)
			{
				Destroy(gameObject);
				return;
			}
			Instance = this;
			DontDestroyOnLoad(this);
		}

		void Start()
		{
			if(Instance != this) return;
			foreach(string id in adUnitIds)
				Adskit.addAdView(id, Adskit.AdType.BANNER, Adskit.AdPos.BOTTOM | Adskit.AdPos.CENTER_HORIZONTAL);
		}

		public void track(string page) { Analytics.track(page); }
		public void showPub() { Adskit.showAds(currentPub); }
		public void hidePub() { Adskit.hideAds(currentPub); }
		public void changeDefaultPub(int id) { currentPub = id; }
		public void submitScore(int board, int score) { GameServices.Leaderboards.submitScore(leaderboardIds[board], score); }
		public void rate() { Core.showGooglePlayGamePage(); }
	}
}
