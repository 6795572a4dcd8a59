using System;
using UnityEngine;

/// <summary>
/// Unity's part: the objects each scene holds, built in code since the engine's scene files are not here.
/// Scene 0 is the intro; scene 2, "Game", is the game. Each part of a scene is built in its own file.
/// </summary>
public static partial class Scenes
{
	public const int Intro = 0;
	public const int Game = 2;

	public static void Register()
	{
		Engine.RegisterScene(Intro, "Intro", () => { Services(); IntroScreen(); });
		Engine.RegisterScene(Game, "Game", () => { Services(); GameUI(); GameScene(); FacebookUI(); RateDialog(); });
	}

	/// <summary>The managers that every scene holds (they keep one instance across scenes).</summary>
	static partial void Services();
	static partial void IntroScreen();
	static partial void GameUI();
	static partial void GameScene();
	static partial void FacebookUI();
	static partial void RateDialog();

	/// <summary>A new object under parent, with the given components.</summary>
	public static GameObject New(string name, GameObject parent = null, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>A prefab: an object outside the scene that Instantiate copies.</summary>
	public static GameObject Prefab(string name, params Type[] components)
	{
		var go = Engine.Prefab(new GameObject(name));
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}
}
