// Stand-in for the plugin's Java class up/Zalrivia: the screens it was asked to show (about, news, games, rate).
using System.Collections.Generic;

namespace up
{
	public static class Zalrivia
	{
		public static readonly List<string> shown = new List<string>();

		public static void showAbout(string title, string html) { shown.Add("about"); }
		public static void showMoreGames() { shown.Add("moreGames"); }
		public static void showOtherGames() { shown.Add("otherGames"); }
		public static void showNews() { shown.Add("news"); }
		public static void sendAppOfTheDay() { }
		public static void logAppOfDayClick(string idstr) { }
		public static void showAsk4Rate() { shown.Add("ask4Rate"); }
		public static void startAsk4Rate() { }
	}
}
