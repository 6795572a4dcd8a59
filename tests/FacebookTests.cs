/*
 * Runs the Facebook screens against the FB class's records: FB.account and the names and scores
 * dictionaries seed the service, and grants, allowed, invitations, requests and posts show what
 * was permitted and sent. Game builds the scene and the friends, Connect logs in through
 * DrarevioFaceBook with the lists' connected action, and Click sends NGUI's OnClick to an active
 * object found by name. The tests then check which grid rows, panels and buttons are shown and
 * what reached the service.
 */
using System.Linq;
using GlobalEnums;
using UnityEngine;
using Xunit;

public class FacebookTests
{
	static DrarevioFacebookListScores Lists { get { return DrarevioFacebookListScores.instance; } }

	/// <summary>The game scene, with the player "me" (best 100) and friends f0, f1, f2 on the service.</summary>
	static void Game(bool publish, params int[] friends)
	{
		Launch.Game();
		FB.account = "me"; FB.names["me"] = "Me"; FB.scores["me"] = 100;
		// A grant made here holds from the start, whereas FB.allowed, used in later tests, only
		// lets the permission be granted once the player answers yes.
		if (publish) FB.grants.Add("publish_actions");
		for (int i = 0; i < friends.Length; i++) { FB.names["f" + i] = "F" + i; FB.scores["f" + i] = friends[i]; }
	}

	static void Connect() { DrarevioFaceBook.instance.connect(Lists.facebook_Action_connected, () => { }); }

	/// <summary>
	/// The true argument includes inactive rows. Single throws when the id is missing or appears
	/// twice.
	/// </summary>
	static Score Row(Transform grid, string id) { return grid.GetComponentsInChildren<Score>(true).Single(s => s.userId == id); }

	[Fact]
	public void ConnectLogsInAndFillsBothGridsWithTheFriends()
	{
		Game(false, 50, 150, 300);
		GameManager.instance.StartCoroutine("connectFaceBook");
		// The connectFaceBook coroutine needs this much time to log in and fill both grids.
		Engine.RunFor(2.2f);

		Assert.True(FB.IsLoggedIn);
		Assert.Equal("Me", Lists.menu_playerName.text);
		Assert.NotNull(Lists.ingame_playerPhoto.mainTexture);
		// The local high score is taken from the service's score of 100 for the player.
		Assert.Equal(100, VarsManager.Instance.getHighScore());
		foreach (Transform grid in new[] { Lists.menu_gridFacebook, Lists.ingame_gridFacebook })
		{
			Assert.Equal(3, grid.GetComponentsInChildren<Score>(true).Length);
			foreach (string id in new[] { "f0", "f1", "f2" })
			{
				Score row = Row(grid, id);
				Assert.Equal(ELLEDEX.Managers.TextManager.GetText("res_score") + " : " + FB.scores[id], row.score.text);
				Assert.Equal(FB.names[id], row.playerName.text);
				Assert.NotNull(row.photo.mainTexture);
				// The row shows the very texture cached for that id, not a copy.
				Assert.Same(DrarevioFaceBook.getPhoto(id), row.photo.mainTexture);
			}
		}
	}

	[Fact]
	public void WithoutFriendsTheMenuInvitesAndTheDefyListSaysSo()
	{
		Game(false);
		VarsManager.Instance.inMenu = true;
		GlobalManager.Instance.currentHomeRoot = enumHomeRoot.ListFacebook;
		Connect();
		Assert.True(Lists.noFriends);
		Assert.True(Lists.popUpInviteFriends.activeSelf);
		Assert.True(ManagerMenus.Instance.facebookOn.activeSelf);

		VarsManager.Instance.inMenu = false;
		UIGameManager.Instance.switchDisplay(enumGameRoot.GameOver);
		Lists.showScreenFacebook(FacebookScreen.ingame_defyList);
		Assert.True(Lists.defyUINoFriends.activeSelf);
		Assert.False(Lists.defyUIdefyButton.activeSelf);
	}

	[Fact]
	public void ANewBestListsTheBeatenFriendsPostsAndBrags()
	{
		// The old best is 100 and the new run reaches 200, so only f1 (150) and f2 (180) count as
		// beaten: f0 (50) was already below and f3 (300) stays above.
		Game(true, 50, 150, 180, 300);
		Connect();
		Camera.main.transform.position = new Vector3(0, -200, Camera.main.transform.position.z);
		GameManager.instance.gameOver(false, false);

		Assert.Equal(new[] { "f1", "f2" }, Lists.friendsBeatenToDefy.OrderBy(s => s));
		Assert.Equal(200, FB.scores["me"]);
		Assert.True(Lists.ingame_brag.activeSelf);
		Assert.Equal("200", Lists.ingame_bragScore.text);

		// A stored permission flag of 0 makes posting ask for the permission first.
		PlayerPrefs.SetInt("FACEBOOK_permission_publish_actions", 0);
		Lists.TryPostHighScore(false);
		Assert.True(Lists.askForPermissionsScore.activeSelf);
	}

	[Fact]
	public void TheDefyListChecksTheBeatenFriendsAndClicksToggleThem()
	{
		Game(false, 50, 150, 300);
		Connect();
		UIGameManager.Instance.switchDisplay(enumGameRoot.GameOver);
		Lists.showScreenFacebook(FacebookScreen.ingame_defyList);
		Assert.All(Lists.scores2, s => Assert.True(s.thickbg.enabled));
		Assert.All(Lists.scores, s => Assert.False(s.thickbg.enabled));

		Lists.friendsBeatenToDefy.Add("f1");
		Lists.checkFriendsToDefy();
		// Only f1 was added to the beaten list, so only its row is checked.
		Assert.Equal(new[] { false, true, false }, new[] { "f0", "f1", "f2" }.Select(id => Row(Lists.ingame_gridFacebook, id).thick.enabled));
		Row(Lists.ingame_gridFacebook, "f1").OnClick();
		Row(Lists.ingame_gridFacebook, "f2").OnClick();
		// Clicking a checked row unchecks it and clicking an unchecked one checks it, so f1 leaves
		// the list and f2 joins it.
		Assert.Equal(new[] { "f2" }, Lists.friendsBeatenToDefy);
		Assert.True(Row(Lists.ingame_gridFacebook, "f2").thick.enabled);
	}

	[Fact]
	public void AScreenWaitsForItsRootAndNothingHidesAll()
	{
		Game(false, 50);
		Connect();
		Lists.showScreenFacebook(FacebookScreen.ingame_gameOver);
		Assert.Equal(FacebookScreen.ingame_gameOver, Lists.actualFacebookScreen);
		// Before the game-over root is shown, the screen is only recorded and its buttons stay
		// hidden.
		Assert.False(Lists.ingame_InviteButton.activeSelf);

		UIGameManager.Instance.switchDisplay(enumGameRoot.GameOver);
		Lists.showScreenFacebook(FacebookScreen.ingame_gameOver);
		Assert.True(Lists.ingame_DefyButton.activeSelf);
		Lists.showScreenFacebook(FacebookScreen.Nothing);
		Transform camera = Lists.UIListFacebook.transform.GetChild(0);
		// Nothing turns off the lists' camera and its UICamera and hides every panel.
		Assert.False(camera.camera.enabled || camera.GetComponent<UICamera>().enabled);
		foreach (Transform panel in Lists.panelFB.transform) Assert.False(panel.gameObject.activeSelf);
	}

	/// <summary>NGUI's click on a button the player sees: an active object of that name.</summary>
	static void Click(string button)
	{
		GameObject b = GameObject.Find(button);
		// GameObject.Find only returns active objects, so this fails, naming the button, when it
		// is hidden.
		Assert.True(b != null, button + " is not shown");
		b.SendMessage("OnClick");
	}

	/// <summary>Game over at that distance.</summary>
	static void GameOverAt(int distance)
	{
		// The distance is the camera's depth below 0, with its z kept.
		Camera.main.transform.position = new Vector3(0, -distance, Camera.main.transform.position.z);
		GameManager.instance.gameOver(false, false);
	}

	/// <summary>Game over at 200, a new best over the player's 100.</summary>
	static void NewBest() { GameOverAt(200); }

	/// <summary>
	/// Both buttons visible together mark the game-over panel being back in view.
	/// </summary>
	static bool GameOverPanel { get { return Lists.ingame_InviteButton.activeInHierarchy && Lists.ingame_DefyButton.activeInHierarchy; } }

	[Fact]
	public void AtGameOverTheConnectButtonSignsInAndInviteInvitesTheFriends()
	{
		Game(false, 50, 150, 300);
		// With an empty account the login fails, and the connect button must stay shown.
		FB.account = "";
		GameManager.instance.gameOver(false, false);
		Click("ingame_ConnectButton");
		Assert.False(FB.IsLoggedIn);
		Assert.True(Lists.ingame_ConnectButton.activeInHierarchy);

		FB.account = "me";
		Click("ingame_ConnectButton");
		Engine.RunFor(0.3f);
		Assert.True(FB.IsLoggedIn && GameOverPanel);
		Assert.False(Lists.ingame_ConnectButton.activeSelf);
		Assert.Equal(new[] { "f0", "f1", "f2" }, Lists.ingame_gridFacebook.GetComponentsInChildren<Score>(true).Select(s => s.userId).OrderBy(s => s));

		Click("ingame_InviteButton");
		Assert.Equal(new[] { "f0", "f1", "f2" }, Assert.Single(FB.invitations).to.OrderBy(s => s));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void WithoutPermissionNoReturnsAndDefySendsARequestToTheCheckedFriends()
	{
		// A run reaching 200 beats f0 (150) and f1 (180) but not f2 (300), which gives true, true,
		// false below.
		Game(false, 150, 180, 300);
		Connect();
		NewBest();
		Assert.True(Lists.askForPermissionsScore.activeInHierarchy);
		Click("askForPermissionsScore_yes");
		// Without publish_actions in FB.allowed, yes gets no permission and the question stays
		// open.
		Assert.True(Lists.askForPermissionsScore.activeInHierarchy);
		Click("askForPermissionsScore_no");
		Engine.RunFor(0.3f);
		Assert.True(GameOverPanel && UIGameManager.Instance.UIRootGameOver.activeSelf);
		Assert.Empty(FB.posts);
		Assert.Equal(100, FB.scores["me"]);

		Click("ingame_DefyButton");
		Engine.RunFor(0.3f);
		Assert.True(Lists.defyUI.activeInHierarchy);
		Assert.Equal(new[] { true, true, false }, new[] { "f0", "f1", "f2" }.Select(id => Row(Lists.ingame_gridFacebook, id).thick.enabled));
		// Unchecking f0 leaves f1 as the only recipient of the challenge.
		Row(Lists.ingame_gridFacebook, "f0").SendMessage("OnClick");
		Click("defyUIdefyButton");
		Assert.Equal(new[] { "f1" }, Assert.Single(FB.requests).to);
		Engine.RunFor(0.3f);
		Assert.True(GameOverPanel && UIGameManager.Instance.UIRootGameOver.activeSelf);
		Assert.False(Lists.defyUI.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void PermissionYesPostsTheBestAndBragPostsItThenReturns()
	{
		Game(false, 150, 180, 300);
		FB.allowed.Add("publish_actions");
		Connect();
		NewBest();
		Click("askForPermissionsScore_yes");
		Assert.Equal(200, FB.scores["me"]);
		Assert.True(Lists.ingame_brag.activeInHierarchy);

		Click("inGameBrag_brag");
		FB.Message post = Assert.Single(FB.posts);
		Assert.Equal(new[] { "me" }, post.to);
		Assert.Contains("200", post.text);
		Engine.RunFor(0.3f);
		Assert.True(GameOverPanel && !Lists.ingame_brag.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void WithNoNewBestPermissionYesPostsTheBestOnceAndReturns()
	{
		Game(false, 150, 180, 300);
		FB.allowed.Add("publish_actions");
		Connect();
		GameOverAt(50);
		Engine.RunFor(0.3f);
		// The score is reset before and after the answer: yes posts the old best of 100 once, and
		// the second reset staying at 0 proves no further post.
		FB.scores["me"] = 0;
		Click("askForPermissionsScore_yes");
		Assert.Equal(100, FB.scores["me"]);
		FB.scores["me"] = 0;
		Engine.RunFor(0.3f);
		Assert.True(GameOverPanel && UIGameManager.Instance.UIRootGameOver.activeSelf && !Lists.askForPermissionsScore.activeSelf);
		Assert.Equal(0, FB.scores["me"]);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void DontBragReturnsWithoutPosting()
	{
		Game(true, 150, 180, 300);
		Connect();
		NewBest();
		// Declining the brag returns to the game-over panel with nothing posted.
		Click("inGameBrag_dontBrag");
		Assert.True(GameOverPanel && !Lists.ingame_brag.activeSelf);
		Assert.Empty(FB.posts);
	}
}
