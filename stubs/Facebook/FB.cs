// Stand-in for the Facebook SDK for Unity: a plain sign-in service holding the user, friends and scores the host gives it,
// and recording what the player sends.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FB
{
	/// <summary>Set by the host: the account that signs in ("": the login fails), the permissions its player grants
	/// at login and those it grants when the game asks for them.</summary>
	public static string account = "";
	public static List<string> grants = new List<string>();
	public static List<string> allowed = new List<string>();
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

	public static bool AskPermission(string permission)
	{
		if (IsLoggedIn && allowed.Contains(permission)) grants.Add(permission);
		return HasPermission(permission);
	}

	/// <summary>What the player sent, for the host to read: the recipients' ids and the text.</summary>
	public class Message { public string[] to; public string text; }
	public static List<Message> invitations = new List<Message>(), requests = new List<Message>(), posts = new List<Message>();

	/// <summary>An invitation to the player's friends: every user the host named but the player.</summary>
	public static void Invite(string text) { invitations.Add(new Message { to = names.Keys.Where(id => id != UserId).ToArray(), text = text }); }

	public static void Request(IEnumerable<string> to, string text) { requests.Add(new Message { to = to.ToArray(), text = text }); }

	/// <summary>A post on the player's own wall.</summary>
	public static void Post(string text) { posts.Add(new Message { to = new[] { UserId }, text = text }); }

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
		grants.Clear(); allowed.Clear(); names.Clear(); scores.Clear();
		invitations.Clear(); requests.Clear(); posts.Clear();
	}
}

namespace Facebook { internal static class Anchor { } }
namespace Facebook.MiniJSON { internal static class Anchor { } }
