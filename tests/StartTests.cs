/*
 * Runs Program.Main, then checks from the captured log that the intro list appears before scene 2
 * loads and before the game starts. The four distance lines that follow must be positive and
 * strictly rising.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartRunsTheIntroThenTheGameWithTheCameraGoingDown()
	{
		Launch.Fresh();
		var log = new List<string>();
		Application.RegisterLogCallback((text, stack, type) => log.Add(text));
		int exit = Program.Main(new string[0]);
		Application.RegisterLogCallback(null);

		Assert.Equal(0, exit);
		int list = log.FindIndex(l => l.StartsWith("Intro list shown: 3 apps from http://127.0.0.1:"));
		int scene = log.IndexOf("Scene 2 (Game) loaded");
		int game = log.FindIndex(l => l.StartsWith("Game started: 1 bubble(s)"));
		Assert.True(list >= 0 && list < scene && scene < game, string.Join("\n", log));
		// Each line is read as text, then ": ", then the distance as an int.
		int[] distances = log.Where(l => l.StartsWith("Distance after")).Select(l => int.Parse(l.Split(": ")[1])).ToArray();
		Assert.Equal(4, distances.Length);
		Assert.True(distances[0] > 0 && distances.Zip(distances.Skip(1), (a, b) => b > a).All(x => x));
	}
}
