using UnityEngine;

namespace ELLEDEX
{
	public class PluginScriptBase : MonoBehaviour
	{
		public static PluginScriptBase Instance;
		public void track(string page) { }
		public void showPub() { }
		public void hidePub() { }
		public void changeDefaultPub(int id) { }
		public void submitScore(int board, int score) { }
		public void rate() { }
	}
}
