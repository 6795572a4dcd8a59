using System;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game's scripts: sets the folders, starts the intro's web-service
/// stand-in, loads the first scene and runs frames, as the phone's player would.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.Combine(Path.GetTempPath(), "elledex-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		Application.persistentDataPath = data;
		Resources.folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		Scenes.Register();
		Stubs.IntroService service = Scenes.StartIntroService();
		try
		{
			Engine.LoadScene(Scenes.Intro);
			Run(10f, () => GameObject.Find("0000button") != null);
			Debug.Log("Intro list shown: " + GameObject.Find("WrapContent").transform.childCount + " apps from " + DrarevioIntroScreen.apiUrl);

			// The player's back key lets the intro go on to scene 2.
			Input.PressKey(KeyCode.Escape);
			Run(10f, () => Application.loadedLevel == Scenes.Game);
			Debug.Log("Scene " + Application.loadedLevel + " (" + Application.loadedLevelName + ") loaded");

			Run(0.1f, () => false);
			Debug.Log("Game started: " + GameManager.instance.players.Count + " bubble(s) spawned, first at " + GameManager.instance.players[0].transform.position);
			for (int second = 1; second <= 4; second++)
			{
				Run(1f, () => false);
				Debug.Log("Distance after " + second + " s: " + (int)(-Camera.main.transform.position.y));
			}
		}
		finally
		{
			service.Stop();
		}
		Debug.Log(Engine.exceptions.Count + " script exception(s)");
		return Engine.exceptions.Count == 0 ? 0 : 1;
	}

	/// <summary>Frames at 60 a second of real time, for that long or until the condition holds.</summary>
	static void Run(float seconds, Func<bool> until)
	{
		for (float t = 0; t < seconds && !until(); t += 1f / 60f)
		{
			Engine.Frame(1f / 60f);
			Thread.Sleep(5);
		}
	}
}
