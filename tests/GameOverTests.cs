/*
 * Starts the game scene, drives GameManager directly and checks the UI roots, saved scores and
 * achievements that follow. Start clears everything and sets whether game services report a
 * signed-in player. Bubble adds extra bubbles from the clone prefab, so a test can lose some
 * before the last one. Engine.RunFor advances simulated time so delayed effects can be seen, such
 * as a lost bubble disappearing or a fade. Most tests end with Engine.exceptions empty, so an
 * error raised inside a frame fails the test even when every assert passed.
 */
using ELLEDEX.Utils;
using GlobalEnums;
using UnityEngine;
using Xunit;

/// <summary>Losing bubbles, the continue, game over, pause and leaving, in the game scene.</summary>
public class GameOverTests
{
	/// <summary>
	/// The signed-in flag is set after Launch.Fresh and before the scene loads, so the scene's
	/// start code already sees it. The single Frame lets that start code run, which is what makes
	/// GameManager.instance and its first bubble exist before the caller touches them.
	/// </summary>
	static GameManager Start(bool signedIn = false)
	{
		Launch.Fresh();
		up.GameServices.signedIn = signedIn;
		Engine.LoadScene(Scenes.Game);
		Engine.Frame();
		return GameManager.instance;
	}

	static PlayerControl Bubble(GameManager gm, bool activated)
	{
		// prepareClone and setActivated run before addPlayer, so the manager receives a bubble
		// that is already set up as a level clone, in the requested activated state.
		GameObject g = Spawner.Instantiate(PatternGenerator.instance.clonePrefab);
		RandomLevel.instance.prepareClone(g);
		g.GetComponent<PlayerControl>().setActivated(activated);
		gm.addPlayer(g);
		return g.GetComponent<PlayerControl>();
	}

	[Fact]
	public void LosingTheLastBubbleWithoutTheContinuePriceEndsTheGame()
	{
		GameManager gm = Start(true);
		// Running one second lets the camera move down, so the distance is positive. Distance is
		// the camera's y negated and truncated, e.g. a y of -4.7 gives 4.
		Engine.RunFor(1f);
		gm.money = 7;
		int distance = (int)-Camera.main.transform.position.y;
		Assert.True(distance > 0);
		// With money at 7 no continue is offered, so losing the only bubble goes straight to the
		// final game over. This run also sets the high score, which is why the best label shows
		// the same distance as the distance label.
		gm.destroyAPlayer(gm.players[0].gameObject, true, false);

		UIRootGameOverManager over = UIRootGameOverManager.Instance;
		Assert.True(gm.gameIsOver);
		Assert.True(UIGameManager.Instance.UIRootGameOver.activeSelf);
		Assert.True(over.finalGameOver.activeSelf);
		Assert.False(over.continueOffer.activeSelf);
		Assert.Equal(distance, VarsManager.Instance.getHighScore());
		Assert.Equal(new[] { distance + "", distance + "", "7" }, new[] { over.labelDistance.text, over.labelBest.text, over.labelMoney.text });
		// Being signed in makes the game over submit the distance to this leaderboard and write
		// save slot 0.
		Assert.Equal(distance, up.GameServices.scores["leaderboard-best-distance"]);
		Assert.True(up.GameServices.slots.ContainsKey(0));
		Assert.True(over.dialogAskForRate.gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ALostBubbleGoesAndTheLastOneIsOfferedAPaidContinue()
	{
		GameManager gm = Start();
		PlayerControl first = gm.players[0];
		PlayerControl idle = Bubble(gm, false);
		// Losing a bubble that was never activated removes it from players but unlocks no
		// achievement.
		gm.destroyAPlayer(idle.gameObject, true, false);
		Assert.DoesNotContain(idle, gm.players);
		Assert.Empty(up.GameServices.unlocked);

		PlayerControl second = Bubble(gm, true);
		// Losing an activated bubble that is not the last one plays the lose sound and unlocks the
		// follower achievement, while the game keeps running.
		gm.destroyAPlayer(second.gameObject, false, false);
		Assert.Equal(new[] { first }, gm.players);
		Assert.True(SoundManager.Instance.getAudioSource("sfx_ingame_loosebubble").isPlaying);
		Assert.Contains("Lose_one_of_your_following_Bubbles", up.GameServices.unlocked);
		// 1.1 s is past the delay after which the lost bubble's object is deactivated.
		Engine.RunFor(1.1f);
		Assert.False(second.gameObject.activeInHierarchy);
		Assert.True(first.activated && !gm.PAUSED);

		// With money equal to the continue price, losing the last bubble pauses the game and shows
		// the continue offer instead of ending it. The current game root switches to GameOver.
		gm.coinsForContinue = 15;
		gm.money = 15;
		gm.destroyAPlayer(first.gameObject, true, true);
		Assert.True(gm.PAUSED && !gm.gameIsOver);
		Assert.True(UIRootGameOverManager.Instance.continueOffer.activeSelf);
		Assert.Equal(enumGameRoot.GameOver, GlobalManager.Instance.currentGameRoot);
		Assert.Contains("Die_because_of_a_Red_square", up.GameServices.unlocked);

		// Moving the bubble to x 3 lets the test see paidContinue put it back at x 0.
		first.transform.position = new Vector3(3, first.transform.position.y, 0);
		// paidContinue takes the price from money (15 to 0), raises the next price from 15 to 22,
		// unpauses, makes the bubble untouchable and shows the HUD again.
		gm.paidContinue();
		Assert.Equal(0, gm.money);
		Assert.Equal(22, gm.coinsForContinue);
		Assert.Contains("Use_a_continue", up.GameServices.unlocked);
		Assert.False(gm.PAUSED);
		Assert.Equal(0f, first.transform.position.x);
		Assert.True(first.playerHealth.intouchable);
		Assert.True(UIGameManager.Instance.UIRootHUDDisplay.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeGivesItBack()
	{
		GameManager gm = Start();
		Rigidbody2D body = gm.players[0].rigidbody2D;
		body.velocity = new Vector2(1, -3);
		AudioSource music = SoundManager.Instance.getAudioSource("music_ingame");
		// Music is switched off in settings first, yet the in-game music source is still expected
		// at volume 0.3 after the pause fade and at 1 after resume.
		VarsManager.Instance.setMusic(false);
		// Pausing keeps the body's velocity and zeroes it. After 0.6 s the time scale is 0 and the
		// Timer reports itself paused.
		gm.Pause(true);
		Engine.RunFor(0.6f);
		Assert.True(Time.timeScale == 0 && Timer.paused);
		Assert.Equal(Vector2.zero, body.velocity);
		Assert.Equal(0.3f, music.volume, 3);

		// UnPause gives back the velocity kept at pause time at once, before any frame runs. The
		// time scale, the Timer and the music volume come back only after time passes.
		gm.UnPause();
		Assert.Equal(new Vector2(1, -3), body.velocity);
		Engine.RunFor(0.6f);
		Assert.True(Time.timeScale == 1 && !Timer.paused);
		Assert.Equal(1f, music.volume, 3);

		// The application losing focus during play opens the pause menu and hides the HUD.
		Engine.ApplicationPause(true);
		Assert.True(gm.PAUSED && UIGameManager.Instance.UIRootPause.activeSelf);
		Assert.False(UIGameManager.Instance.UIRootHUDDisplay.activeSelf);
	}

	[Fact]
	public void LeavingClearsTheLevelAndLoadLevelStartsAGame()
	{
		GameManager gm = Start();
		Transform lines = RandomLevel.instance.plateforms.transform;
		Assert.NotEqual(0, lines.childCount);
		// leaveScene removes every line under the platforms parent and marks the game as no longer
		// running.
		gm.leaveScene();
		Assert.Equal(0, lines.childCount);
		Assert.False(VarsManager.Instance.inGame);

		VarsManager.Instance.inMenu = true;
		// loadLevel is called with inMenu set, to check that it clears the flag. The two frames
		// let the new scene build a new GameManager that holds exactly one bubble.
		VarsManager.Instance.loadLevel("Game");
		Engine.Frames(2);
		Assert.False(VarsManager.Instance.inMenu);
		Assert.NotSame(gm, GameManager.instance);
		Assert.Single(GameManager.instance.players);
		Assert.Empty(Engine.exceptions);
	}
}
