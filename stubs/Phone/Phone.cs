// Stand-in for the phone itself: every JNI call it received, UnityPlayer.UnitySendMessage back to the game, and a fresh start.
using System.Collections.Generic;
using UnityEngine;

namespace up
{
	public static class Phone
	{
		/// <summary>One JNI call: Java class ("up/Core"), method name and the decoded arguments.</summary>
		public class Call
		{
			public string cls;
			public string method;
			public object[] args;
		}

		public static readonly List<Call> calls = new List<Call>();

		/// <summary>Java's UnityPlayer.UnitySendMessage: the named object's SendMessage.</summary>
		public static void UnitySendMessage(string name, string method, string msg)
		{
			GameObject.Find(name)?.SendMessage(method, msg);
		}

		public static void Reset()
		{
			calls.Clear();
			Core.Reset();
			Adskit.views.Clear();
			Analytics.pages.Clear();
			GameServices.Reset();
			Zalrivia.shown.Clear();
		}
	}
}
