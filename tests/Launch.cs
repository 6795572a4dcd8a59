using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, as Unity is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as the start program does: a fresh launch, then a scene from its builders.</summary>
public static class Launch
{
	public static void Fresh()
	{
		Engine.Reset();
		ELLEDEX.Utils.Spawner.queue.Clear();
		// The same level on each run.
		UnityEngine.Random.seed = 1;
		string data = Path.Combine(Path.GetTempPath(), "elledex-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		Application.persistentDataPath = data;
		Application.systemLanguage = SystemLanguage.English;
		Resources.folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		Scenes.Register();
	}

	/// <summary>The game scene after its first frame.</summary>
	public static void Game()
	{
		Fresh();
		Engine.LoadScene(Scenes.Game);
		Engine.Frame();
	}
}
