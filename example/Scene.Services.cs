using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The managers every scene holds: the settings and stored values, the plugin facade with its banner ad unit
	/// ids and leaderboard ids, the cloud save and the preferences.
	/// </summary>
	static partial void Services()
	{
		New("VarsManager", null, typeof(VarsManager));
		var plugin = New("PluginScriptBase", null, typeof(ELLEDEX.PluginScriptBase)).GetComponent<ELLEDEX.PluginScriptBase>();
		plugin.adUnitIds = new[] { "banner-game", "banner-menu" };
		plugin.leaderboardIds = new[] { "leaderboard-best-distance" };
		New("CloudManager", null, typeof(ELLEDEX.Managers.CloudManager));
		New("Preferences", null, typeof(ELLEDEX.Utils.Preferences));
	}
}
