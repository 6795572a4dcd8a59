using System;
using System.Linq;
using ELLEDEX.Utils;
using GlobalEnums;
using UnityEngine;
using Xunit;

/// <summary>The bubble in play: it falls, rests on the lines, is steered, and is lost off the top or on an enemy.</summary>
public class PlayTests
{
	/// <summary>The game scene after its first frame, with no enemy, coin or bonus on its lines; seed picks the level.</summary>
	internal static GameManager Play(int seed = 1)
	{
		Launch.Fresh();
		UnityEngine.Random.seed = seed;
		Engine.LoadScene(Scenes.Game);
		GameManager gm = GameManager.instance;
		gm.percentRandomEnnemiesBegin = gm.percentRandomEnnemiesEnd = gm.percentRandomCoins = 0;
		gm.percentRandomTimer = gm.percentRandomSpeedUp = gm.percentRandomClone = gm.percentRandomMagnet = gm.percentRandomBomb = 0;
		Engine.Frame();
		return gm;
	}

	/// <summary>A finger on the right (1) or left (-1) half of the screen, or none (0).</summary>
	static void Finger(float side)
	{
		Input.touches = side == 0 ? new Touch[0] : new[] { new Touch { position = new Vector2(Screen.width * (side > 0 ? 0.75f : 0.25f), 100) } };
	}

	static float X(ListSmallPlateformes list) { return list.smallPlateformes.Average(s => s.transform.position.x); }

	/// <summary>
	/// Drops the bubble onto the first line, made of mat, at the end of its longest list away from the hole.
	/// Returns the way to the hole (1 right, -1 left).
	/// </summary>
	static float Land(PlayerControl pc, Mat mat)
	{
		Plateform line = RandomLevel.instance.plateforms.transform.GetChild(0).GetComponent<Plateform>();
		line.mat = mat;
		ListSmallPlateformes list = line.plateformes.OrderBy(l => l.smallPlateformes.Count).Last();
		ListSmallPlateformes other = line.plateformes.FirstOrDefault(l => l != list);
		float toHole = Mathf.Sign((other != null ? X(other) : 0) - X(list));
		SmallPlateforme end = toHole > 0 ? list.smallPlateformes.First() : list.smallPlateformes.Last();
		pc.transform.position = end.transform.position + new Vector3(0, 2, 0);
		pc.rigidbody2D.velocity = Vector2.zero;
		Engine.RunFor(0.5f);
		return toHole;
	}

	[Fact]
	public void TheBubbleRestsOnALineFallsThroughItsHoleAndIsCarriedOffTheTop()
	{
		GameManager gm = Play();
		PlayerControl pc = gm.players[0];
		float lineY = RandomLevel.instance.plateforms.transform.GetChild(0).position.y;
		float toHole = Land(pc, Mat.Normale);
		Assert.Equal(lineY + 1, pc.transform.position.y, 1);
		Vector3 rest = pc.transform.position;
		Engine.RunFor(0.3f);
		Assert.Equal(rest.x, pc.transform.position.x);
		Assert.Equal(rest.y, pc.transform.position.y, 2);

		Finger(toHole);
		for (int i = 0; i < 300 && pc.transform.position.y > lineY - 1; i++) Engine.Frame();
		Assert.True(pc.transform.position.y < lineY - 1);
		Finger(0);

		Land(pc, Mat.Normale);
		for (int i = 0; i < 600 && !gm.gameIsOver; i++) Engine.Frame();
		Assert.True(pc.transform.position.y > Camera.main.transform.position.y + Camera.main.orthographicSize);
		Assert.Empty(gm.players);
		Assert.True(UIRootGameOverManager.Instance.finalGameOver.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheLineUnderTheBubbleSetsItsPushTopSpeedAndSlowingDown()
	{
		GameManager gm = Play();
		CameraGoDown.instance.STOP = true;
		PlayerControl pc = gm.players[0];
		Rigidbody2D body = pc.rigidbody2D;
		float toHole = 0, glace = 0, gluante = 0;
		foreach (Mat mat in new[] { Mat.Glace, Mat.Gluante })
		{
			Finger(0);
			toHole = Land(pc, mat);
			Finger(toHole);
			float top = 0;
			for (int i = 0; i < 36; i++)
			{
				Engine.Frame();
				top = Math.Max(top, body.velocity.x * toHole);
			}
			Assert.InRange(top, 0.5f, gm.maxSpeedX(mat) + 0.001f);
			if (mat == Mat.Glace) glace = top; else gluante = top;
		}
		Assert.True(glace > gluante);
		Assert.Equal(gm.maxSpeedX(Mat.Gluante), gluante, 3);

		Finger(0);
		Engine.Frame();
		float before = body.velocity.x;
		Engine.Frame();
		float f = gm.factorReduceSpeedX(Mat.Gluante);
		Assert.InRange(body.velocity.x / before, f * f - 0.001f, f + 0.001f);

		Finger(-toHole);
		Engine.RunFor(0.2f);
		Assert.True(body.velocity.x * toHole < 0);
		Finger(0);
		VarsManager.Instance.useGyro = true;
		Input.gyro.gravity = new Vector3(0.5f * toHole, 0, 0);
		Engine.RunFor(0.4f);
		Assert.Equal(0.5f * toHole, ManagerInputs.instance.inputToPlayer);
		Assert.True(body.velocity.x * toHole > 0);
	}

	[Fact]
	public void AnEnemyTakesTheBubbleUnlessItIsIntouchable()
	{
		GameManager gm = Play();
		PlayerControl pc = gm.players[0];
		GameObject enemy = Spawner.Instantiate(PatternGenerator.instance.ennemiPrefab);
		pc.playerHealth.setIntouchable();
		enemy.transform.position = pc.transform.position;
		Engine.Frame();
		Assert.Contains(pc, gm.players);

		Engine.RunFor(gm.delayIntouchable);
		enemy.transform.position = pc.transform.position;
		Engine.Frame();
		Assert.Empty(gm.players);
		Assert.True(gm.gameIsOver);
		Assert.Contains("Die_because_of_a_Red_square", up.GameServices.unlocked);
	}

	[Fact]
	public void TheCameraAndTheDistanceWaitWhileTheContinueIsOffered()
	{
		GameManager gm = Play();
		gm.money = gm.coinsForContinue;
		Transform camera = Camera.main.transform;
		gm.players[0].transform.position = new Vector3(0, camera.position.y + Camera.main.orthographicSize + 0.5f, 0);
		Engine.Frame();
		Assert.True(UIRootGameOverManager.Instance.continueOffer.activeSelf);

		float y = camera.position.y;
		string distance = HudManager.instance.labelDistance.text;
		Engine.RunFor(3f);
		Assert.Equal(y, camera.position.y);
		Assert.Equal(distance, HudManager.instance.labelDistance.text);
	}

	[Fact]
	public void APaidContinueAfterTheTopBringsTheBubbleBackThroughTheLines()
	{
		GameManager gm = Play();
		gm.addMoney(gm.coinsForContinue);
		PlayerControl pc = gm.players[0];
		for (int i = 0; i < 600 && !UIRootGameOverManager.Instance.continueOffer.activeInHierarchy; i++) Engine.Frame();
		GameObject.Find("UIRootGameOver/continueOffer/paidContinue").SendMessage("OnClick");
		Transform camera = Camera.main.transform;
		Engine.RunFor(1.5f);
		Assert.InRange(pc.transform.position.y - camera.position.y, -0.5f, 0.5f);
		Engine.RunFor(1.5f);
		Assert.Equal(new[] { pc }, gm.players);
		Assert.False(pc.rigidbody2D.isKinematic || gm.gameIsOver);
		Assert.True(pc.transform.position.y < camera.position.y + Camera.main.orthographicSize);
	}

	/// <summary>
	/// The walls at the screen's sides keep a bubble pushed to one side on the lines: it rests against the wall,
	/// falls through a hole at that end, and is carried off the top when there is none.
	/// </summary>
	[Theory]
	[InlineData(1, 3)]
	[InlineData(-1, 1)]
	public void AFingerHeldToOneSideKeepsTheBubbleBetweenTheWallsOnAndThroughTheLines(float side, int seed)
	{
		GameManager gm = Play(seed);
		PlayerControl pc = gm.players[0];
		float wall = Camera.main.orthographicSize * Screen.width / Screen.height - 0.5f;
		Finger(side);
		float time = 0;
		void Run(float seconds, Func<bool> until)
		{
			for (float end = time + seconds; time < end && gm.players.Count > 0 && !until(); time += Time.deltaTime)
			{
				Engine.Frame();
				Assert.InRange(pc.transform.position.x * side, -wall, wall + 0.001f);
			}
		}
		Run(1.5f, () => false);
		Assert.Equal(wall * side, pc.transform.position.x);
		Assert.Contains(RandomLevel.instance.plateforms.transform.Cast<Transform>(), l => Math.Abs(l.position.y + 1 - pc.transform.position.y) < 0.01f);

		Plateform open = RandomLevel.instance.plateforms.GetComponentsInChildren<Plateform>()
			.First(l => l.plateformes.All(list => list.smallPlateformes.All(p => p.transform.position.x * side < wall)));
		pc.transform.position = new Vector3(0, open.transform.position.y + 1.5f, 0);
		Run(3f, () => pc.transform.position.y < open.transform.position.y - 1);
		Assert.True(pc.transform.position.y < open.transform.position.y - 1);
		Run(10 - time, () => false);
		Assert.True(gm.gameIsOver);
	}

	/// <summary>
	/// A dive from the HUD button with a finger held to one side stops at the screen's side, and the other way
	/// moves it back at once; after the dive the bubble rests on a line, falls through its hole and is carried off the top.
	/// </summary>
	[Fact]
	public void ADiveSteeredToOneSideStaysOnTheScreenAndEndsOnTheLines()
	{
		GameManager gm = Play();
		PlayerControl pc = gm.players[0];
		float wall = Camera.main.orthographicSize * Screen.width / Screen.height - 0.5f;
		void Run(int frames, Func<bool> until)
		{
			for (int i = 0; i < frames && !until(); i++)
			{
				Engine.Frame();
				Assert.InRange(pc.transform.position.x, -wall, wall);
			}
		}
		gm.addMoney(gm.coinsForSuperMan);
		GameButtonTests.PressSuperMan();
		Assert.True(gm.superMan);
		Finger(1);
		Run(60, () => false);
		Assert.Equal(wall, pc.transform.position.x);
		Finger(-1);
		Engine.RunFor(0.05f);
		Assert.True(pc.transform.position.x < wall);
		Finger(1);
		Run(600, () => !gm.superMan);
		Assert.Equal(wall, pc.transform.position.x);

		Func<bool> resting = () => RandomLevel.instance.plateforms.transform.Cast<Transform>().Any(l => Math.Abs(l.position.y + 1 - pc.transform.position.y) < 0.01f);
		Run(120, resting);
		Assert.True(resting());
		float y = pc.transform.position.y;
		Finger(-1);
		Run(120, () => pc.transform.position.y < y - 2);
		Assert.True(pc.transform.position.y < y - 2);
		Run(900, () => gm.gameIsOver);
		Assert.True(gm.gameIsOver);
		Assert.Empty(Engine.exceptions);
	}
}
