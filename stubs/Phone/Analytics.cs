// Stand-in for the plugin's Java class up/Analytics: the tracked pages.
using System.Collections.Generic;

namespace up
{
	public static class Analytics
	{
		public static readonly List<string> pages = new List<string>();

		public static bool track(string page) { pages.Add(page); return true; }
		public static bool trackAndDispatch(string page) { pages.Add(page); return true; }
	}
}
