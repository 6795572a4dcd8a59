using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game's scripts: sets the folders, starts the intro's web-service
/// stand-in, loads the first scene and runs frames.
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
		Engine.LoadScene(Scenes.Intro);
		Engine.RunFor(1f);
		Input.PressKey(KeyCode.Escape);
		Engine.RunUntil(() => Application.loadedLevel == Scenes.Game, 600);
		Engine.RunFor(5f);
		return Engine.exceptions.Count == 0 ? 0 : 1;
	}
}
