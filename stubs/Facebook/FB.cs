// Stand-in for the Facebook SDK for Unity: a plain sign-in service holding the user, friends and scores the host gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FB
{
	/// <summary>Set by the host: the account that signs in ("": the login fails) and the permissions its player grants.</summary>
	public static string account = "";
	public static List<string> grants = new List<string>();
	/// <summary>Set by the host: the name and the best score of each user id (the player's own and the friends').</summary>
	public static Dictionary<string, string> names = new Dictionary<string, string>();
	public static Dictionary<string, int> scores = new Dictionary<string, int>();

	public static string UserId { get; private set; } = "";
	public static bool IsLoggedIn { get { return UserId != ""; } }

	public static bool Login()
	{
		UserId = account;
		return IsLoggedIn;
	}

	public static bool HasPermission(string permission) { return IsLoggedIn && grants.Contains(permission); }

	/// <summary>The scores of the player and friends, best first, as entries {"user":{"id","name"},"score":n}.</summary>
	public static List<object> Scores()
	{
		return scores.OrderByDescending(s => s.Value).Select(s => (object)new Dictionary<string, object> {
			{ "user", new Dictionary<string, object> { { "id", s.Key }, { "name", names[s.Key] } } }, { "score", s.Value } }).ToList();
	}

	/// <summary>A user's photo: a blank placeholder.</summary>
	public static Texture2D Picture(string userId) { return new Texture2D(50, 50); }

	/// <summary>Stores the player's score when they granted publishing.</summary>
	public static bool PostScore(int score)
	{
		if (!HasPermission("publish_actions")) return false;
		scores[UserId] = score;
		return true;
	}

	public static void Reset()
	{
		account = UserId = "";
		grants.Clear(); names.Clear(); scores.Clear();
	}
}

namespace Facebook { internal static class Anchor { } }
namespace Facebook.MiniJSON { internal static class Anchor { } }
