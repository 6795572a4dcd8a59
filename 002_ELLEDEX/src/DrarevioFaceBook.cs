using UnityEngine;
using System;
using System.Collections.Generic;

public class DrarevioFaceBook : MonoBehaviour
{
	public static DrarevioFaceBook instance;
	public Texture userPhoto;
	public string userName = "";
	public Action facebook_WeAreLoggedIn;
	public Action facebook_WeAreLoggedOut;
	public Action<List<object>> facebook_ScoreListLoaded;
	public Action<Texture> facebook_GotPlayerPhoto;
	public Action<bool> facebook_WaitForFacebookUI;
	public Action<int> facebook_GotPlayerScore;
	public Action<string, Texture> facebook_GotAnOpponentPhoto;
	public Action<string> facebook_GotPlayerName;

	public static Texture getPhoto(string userId) { return null; }
	public static int getScoreFromEntry(Dictionary<string, object> entry) { return 0; }
	public void connect(Action onConnected, Action onFailed) { }
	public void postHighScore(int score, Action ok, Action failed) { }
}
