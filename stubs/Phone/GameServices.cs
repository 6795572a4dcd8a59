// Stand-in for the plugin's Java class up/GameServices (Google Play Games): sign-in, leaderboard bests, achievements
// and cloud slots in memory. The cloud load answers by UnitySendMessage to "AndroidEventHandler":
// onStateLoaded "status;key;base64data" (status 0, or 1 and no data when signed out; no data for an empty slot)
// or onStateConflict "key;version;base64local;base64server" after a test's SetConflict; a resolve answers
// onStateLoaded with the chosen bytes. Quests, events, snapshots and requests are only recorded.
using System;
using System.Collections.Generic;

namespace up
{
	public static class GameServices
	{
		public static bool signedIn;
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static readonly List<string> unlocked = new List<string>();
		public static readonly Dictionary<string, int> increments = new Dictionary<string, int>();
		public static readonly Dictionary<int, byte[]> slots = new Dictionary<int, byte[]>();
		static readonly Dictionary<int, byte[]> conflicts = new Dictionary<int, byte[]>();
		static int version;

		internal static void Reset()
		{
			signedIn = false;
			scores.Clear(); unlocked.Clear(); increments.Clear(); slots.Clear(); conflicts.Clear();
			version = 0;
		}

		/// <summary>The server holds other bytes for that slot: the next load answers with a conflict.</summary>
		public static void SetConflict(int key, byte[] server) { conflicts[key] = server; version++; }

		public static bool isSignedIn() { return signedIn; }
		public static void signIn() { signedIn = true; }
		public static void signOut() { signedIn = false; }

		public static void leaderboards_submitScore(string itemid, long score)
		{
			scores[itemid] = scores.TryGetValue(itemid, out long best) ? Math.Max(best, score) : score;
		}

		public static void leaderboards_showAll() { }
		public static void leaderboards_show(string leaderboardId) { }
		public static void achievements_unlock(string itemid) { if (!unlocked.Contains(itemid)) unlocked.Add(itemid); }

		public static void achievements_increment(string itemid, int numSteps)
		{
			increments[itemid] = (increments.TryGetValue(itemid, out int steps) ? steps : 0) + numSteps;
		}

		public static void achievements_load() { }
		public static void achievements_show() { }

		public static void appState_resolve(int stateKey, string resolvedVersion, byte[] mergedData)
		{
			slots[stateKey] = mergedData;
			conflicts.Remove(stateKey);
			version++;
			Phone.UnitySendMessage("AndroidEventHandler", "onStateLoaded", "0;" + stateKey + ";" + Base64(mergedData));
		}

		public static void appState_load(int keyState)
		{
			slots.TryGetValue(keyState, out byte[] local);
			if (signedIn && conflicts.TryGetValue(keyState, out byte[] server))
				Phone.UnitySendMessage("AndroidEventHandler", "onStateConflict", keyState + ";" + version + ";" + Base64(local) + ";" + Base64(server));
			else
				Phone.UnitySendMessage("AndroidEventHandler", "onStateLoaded", (signedIn ? "0;" : "1;") + keyState + ";" + (signedIn ? Base64(local) : ""));
		}

		public static void appState_updateImmediate(int keyState, byte[] data) { slots[keyState] = data; version++; }

		static string Base64(byte[] data) { return data == null ? "" : Convert.ToBase64String(data); }

		public static void quests_claim(string questId, string milestoneId) { }
		public static void quests_show(int[] request) { }
		public static void quests_load(int[] request) { }
		public static void events_increment(string eventId, int incrementAmount) { }
		public static void events_load(bool forceReload) { }
		public static void events_loadByIds(bool forceReload, string[] eventIds) { }
		public static void snapshots_open(string fileName) { }
		public static void snapshots_commitAndClose(long playedTimeMillis, string description, byte[] bitmap, byte[] data) { }
		public static void requets_showSend(int type, byte[] payload, int lifetime, byte[] icon, string description) { }
		public static void requests_showInbox() { }
	}
}
