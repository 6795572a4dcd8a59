/*
 * Each test loads the game scene with Launch.Game, reaches a screen, and clicks its buttons by
 * hierarchy path the way NGUI does, through SendMessage of OnClick. The back key is an Escape
 * press followed by one frame. up.Phone's call log and up.Analytics' page list show what the
 * buttons asked of the plugin and the analytics service.
 */
using System.Linq;
using ELLEDEX.Utils;
using UnityEngine;
using Xunit;

/// <summary>The game's buttons on their screens, clicked as NGUI does, and the back key.</summary>
public class GameButtonTests
{
	/// <summary>
	/// GameObject.Find returns null for a hidden or wrong path, and the test then fails on this
	/// call.
	/// </summary>
	static void Click(string path) { GameObject.Find(path).SendMessage("OnClick"); }

	static void Back() { Input.PressKey(KeyCode.Escape); Engine.Frame(); }

	static bool Called(string method) { return up.Phone.calls.Any(c => c.method == method); }

	static UIGameManager UI { get { return UIGameManager.Instance; } }

	[Fact]
	public void PauseStopsThePlayAndThePauseScreenSetsControlsAndShowsTheBoards()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		Engine.RunFor(0.5f);
		Click("UIRootHUDDisplay/Pause");
		Transform bubble = gm.players[0].transform;
		Vector3 at = bubble.position;
		float timer = Timer.getTime(), y = Camera.main.transform.position.y;
		Engine.RunFor(0.5f);
		Assert.True(gm.PAUSED && Time.timeScale == 0 && UI.UIRootPause.activeSelf && !UI.UIRootHUDDisplay.activeSelf);
		Assert.True(SoundManager.Instance.getAudioSource("sfx_menu_pause").isPlaying);
		// The timer, the camera height and the bubble's position must stay unchanged through half
		// a second of pause.
		Assert.Equal(new object[] { timer, y, at }, new object[] { Timer.getTime(), Camera.main.transform.position.y, bubble.position });

		Click("UIRootPause/inputGyro");
		Assert.True(VarsManager.Instance.useGyro && Input.gyro.enabled);
		// The defaults passed differ, 0 here and 1 below, so each check fails if the click stored
		// nothing.
		Assert.Equal(1, SecurePrefs.GetInt("useGyro", 0));
		Click("UIRootPause/InputTouch");
		Assert.Equal(0, SecurePrefs.GetInt("useGyro", 1));
		Click("UIRootPause/GameCenter");
		Click("UIRootPause/Achievements");
		Assert.True(Called("leaderboards_showAll") && Called("achievements_show"));

		Click("UIRootPause/Resume");
		Engine.RunFor(0.5f);
		Assert.True(!gm.PAUSED && Time.timeScale == 1 && UI.UIRootHUDDisplay.activeSelf && !UI.UIRootPause.activeSelf);
		// After resuming, the timer advances and the camera moves down again.
		Assert.True(Timer.getTime() > timer && Camera.main.transform.position.y < y);

		Back();
		Assert.True(gm.PAUSED && UI.UIRootPause.activeSelf);
		Back();
		Assert.True(!gm.PAUSED && UI.UIRootHUDDisplay.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheContinueOfferPaysOnceIgnoresTheBackKeyAndRetryEndsTheRun()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		PlayerControl bubble = gm.players[0];
		// With the continue price in hand, losing the only bubble opens the continue offer and
		// pauses. The back key must leave the offer open.
		gm.addMoney(gm.coinsForContinue);
		gm.destroyAPlayer(bubble.gameObject, true, false);
		Back();
		Assert.True(UIRootGameOverManager.Instance.continueOffer.activeInHierarchy && gm.PAUSED);

		GameObject pay = GameObject.Find("UIRootGameOver/continueOffer/paidContinue");
		pay.SendMessage("OnClick");
		// A second click must not restore a second bubble: only the same bubble stays,
		// untouchable, and the purse ends at 0.
		pay.SendMessage("OnClick");
		Assert.True(!gm.PAUSED && UI.UIRootHUDDisplay.activeSelf && bubble.playerHealth.intouchable);
		Assert.Equal(new[] { bubble }, gm.players);
		Assert.Equal(0, gm.money);
		Assert.Equal(150, gm.coinsForContinue);

		gm.addMoney(gm.coinsForContinue);
		gm.destroyAPlayer(bubble.gameObject, true, false);
		Click("UIRootGameOver/continueOffer/Retry");
		Assert.True(gm.gameIsOver && !VarsManager.Instance.inGame);
		Assert.Contains(up.Analytics.pages, p => p.StartsWith("GAMEOVER/"));
		// The reload needs two frames before a new GameManager replaces the old one.
		Engine.Frames(2);
		Assert.NotSame(gm, GameManager.instance);
		Assert.False(GameManager.instance.gameIsOver);
		Assert.Single(GameManager.instance.players);
	}

	[Fact]
	public void RetryOnTheFinalGameOverLoadsAFreshGameWithTheKeptManagers()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		gm.destroyAPlayer(gm.players[0].gameObject, true, false);
		Assert.False(UIRootGameOverManager.Instance.continueOffer.activeSelf);
		Click("UIRootGameOver/finalGameOver/Retry");
		Engine.Frames(2);
		Assert.NotSame(gm, GameManager.instance);
		Assert.True(VarsManager.Instance.inGame && !GameManager.instance.gameIsOver);
		foreach (System.Type t in new[] { typeof(GameManager), typeof(VarsManager), typeof(ELLEDEX.Managers.CloudManager),
			typeof(ELLEDEX.PluginScriptBase), typeof(DrarevioFacebookListScores), typeof(DrarevioFaceBook) })
			Assert.Single(Object.FindObjectsOfType(t));
		// This overload counts matching items, so the launch page must be logged exactly once.
		Assert.Single(up.Analytics.pages, "menus/launchgame");
		// The plugin's handler must point at the CloudManager that survived the reload.
		Assert.Same(ELLEDEX.Managers.CloudManager.Instance, ELLEDEX.AndroidPlugin.PrivateHandler.handler);
		Assert.Empty(Engine.exceptions);
	}

	/// <summary>A finger pressed on the HUD's superman button for a frame, then lifted for one.</summary>
	internal static void PressSuperMan()
	{
		GameObject button = GameObject.Find("UIRootHUDDisplay/continueSuperMan");
		// The touch is placed through the HUD button's own UI camera so that it lands on the
		// button on screen.
		Vector3 p = button.GetComponent<HUDButton>().uicam.WorldToScreenPoint(button.transform.position);
		Input.touches = new[] { new Touch { position = new Vector2(p.x, p.y) } };
		Engine.Frame();
		Input.touches = new Touch[0];
		Engine.Frame();
	}

	[Fact]
	public void TheSuperManButtonDivesOnlyWithItsPriceAndTheLabelShowsTheCoinsJustAdded()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		// One coin short of the price, the press must not dive. Adding 2 puts the purse one above
		// the price, the label shows those 2 coins, and the dive leaves 1.
		gm.addMoney(gm.coinsForSuperMan - gm.money - 1);
		PressSuperMan();
		Assert.False(gm.superMan);
		gm.addMoney(2);
		Assert.Equal("2", HudManager.instance.labelMoney.text);
		PressSuperMan();
		Assert.True(gm.superMan);
		Assert.Equal(1, gm.money);
		Assert.Empty(Engine.exceptions);
	}
}
