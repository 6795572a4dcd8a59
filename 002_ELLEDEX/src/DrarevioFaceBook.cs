using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Connects the player to Facebook and raises what it learns: the player's name, photo and best
/// score, the friends' score list and each friend's photo.
/// </summary>
public class DrarevioFaceBook : MonoBehaviour
{
	public static DrarevioFaceBook instance;
	public Texture userPhoto;
	public string userName = "";
	public event Action facebook_WeAreLoggedIn = delegate { };
	public event Action facebook_WeAreLoggedOut = delegate { };
	public event Action<List<object>> facebook_ScoreListLoaded = delegate { };
	public event Action<Texture> facebook_GotPlayerPhoto = delegate { };
	public event Action<bool> facebook_WaitForFacebookUI = delegate { };
	public event Action<int> facebook_GotPlayerScore = delegate { };
	public event Action<string, Texture> facebook_GotAnOpponentPhoto = delegate { };
	public event Action<string> facebook_GotPlayerName = delegate { };

	Dictionary<string, Texture> photos = new Dictionary<string, Texture>();

	void Awake()
	{
		// The first copy stays, as the list that subscribes to it does.
		if (instance == null) instance = this;
	}

	/// <summary>The photo already received for that user, or null.</summary>
	public static Texture getPhoto(string userId)
	{
		Texture photo;
		return instance.photos.TryGetValue(userId, out photo) ? photo : null;
	}

	public static int getScoreFromEntry(Dictionary<string, object> entry)
	{
		return Convert.ToInt32(entry["score"]);
	}

	static string getUserId(object entry)
	{
		return (string)((Dictionary<string, object>)((Dictionary<string, object>)entry)["user"])["id"];
	}

	public void connect(Action onConnected, Action onFailed)
	{
		facebook_WaitForFacebookUI(true);
		bool loggedIn = FB.Login();
		facebook_WaitForFacebookUI(false);
		if (!loggedIn)
		{
			onFailed();
			return;
		}
		PlayerPrefs.SetInt("FACEBOOK_permission_publish_actions", FB.HasPermission("publish_actions") ? 1 : 0);
		userName = FB.names[FB.UserId];
		userPhoto = photos[FB.UserId] = FB.Picture(FB.UserId);
		facebook_WeAreLoggedIn();
		// The login answers first; the name, photos and scores come after it, as requests of their own.
		onConnected();
		facebook_GotPlayerName(userName);
		facebook_GotPlayerPhoto(userPhoto);

		List<object> list = FB.Scores();
		int best = 0;
		foreach (Dictionary<string, object> entry in list)
			if (getUserId(entry) == FB.UserId) best = getScoreFromEntry(entry);
		facebook_GotPlayerScore(best);
		facebook_ScoreListLoaded(list);
		foreach (object entry in list)
		{
			string id = getUserId(entry);
			if (id != FB.UserId) facebook_GotAnOpponentPhoto(id, photos[id] = FB.Picture(id));
		}
	}

	public void postHighScore(int score, Action ok, Action failed)
	{
		if (FB.PostScore(score)) ok();
		else failed();
	}

	public void invite(string message)
	{
		FB.Invite(message);
	}

	public void request(List<string> userIds, string message)
	{
		FB.Request(userIds, message);
	}

	public void post(string message)
	{
		FB.Post(message);
	}

	/// <summary>Asks the player for that permission; onGranted runs once it is granted.</summary>
	public void askPermission(string permission, Action onGranted)
	{
		if (FB.AskPermission(permission)) onGranted();
	}
}
