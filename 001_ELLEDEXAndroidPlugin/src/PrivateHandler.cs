using System;
using UnityEngine;

namespace ELLEDEX.AndroidPlugin
{
	/// <summary>
	/// On "AndroidEventHandler": receives the Java side's UnitySendMessage answers and hands them to handler.
	/// onStateLoaded "status;key;base64data", onStateConflict "key;version;base64local;base64server" (empty for no data).
	/// </summary>
	public class PrivateHandler : MonoBehaviour
	{
		public static EventHandler handler;

		void onStateLoaded(string message)
		{
			string[] parts = message.Split(';');
			handler.loadDataFromCloud(int.Parse(parts[0]), int.Parse(parts[1]), Bytes(parts[2]));
		}

		void onStateConflict(string message)
		{
			string[] parts = message.Split(';');
			handler.CloudStateConflict(int.Parse(parts[0]), parts[1], Bytes(parts[2]), Bytes(parts[3]));
		}

		static byte[] Bytes(string base64)
		{
			return base64.Length == 0 ? null : Convert.FromBase64String(base64);
		}
	}
}
