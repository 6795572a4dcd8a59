using GlobalEnums;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The Facebook screens: the list root (its camera first, then the panels, the player's labels and
	/// both score grids under their scroll views) with the sign-in and the list scripts, the game-over panels'
	/// buttons, the Score row prefabs, and ManagerMenus with the menu's logged-in mark.
	/// </summary>
	static partial void FacebookUI()
	{
		New("ManagerMenus", null, typeof(ManagerMenus)).GetComponent<ManagerMenus>().facebookOn = New("facebookOn");

		GameObject root = New("UIListFacebook");
		New("ListCamera", root, typeof(Camera), typeof(UICamera));
		GameObject panel = New("PanelFB", root);
		foreach (string name in new[] { "popUpConnect", "popUpInviteFriends", "menu_InviteButton", "menu_loadingList",
			"ingame_ConnectButton", "ingame_InviteButton", "ingame_DefyButton", "ingame_bgDown", "ingame_loadingList", "askForPermissionsScore" })
			New(name, panel);
		foreach (string side in new[] { "menu", "ingame" })
		{
			GameObject scores = New(side + "_facbookscores", panel);
			New(side + "_playerName", scores, typeof(UILabel));
			New(side + "_playerPhoto", scores, typeof(UITexture));
			New(side + "_playerScore", scores, typeof(UILabel));
			New(side + "_gridFacebook", New(side + "_scrollView", scores, typeof(UIScrollView)), typeof(UIGrid)).GetComponent<UIGrid>().cellHeight = 80;
		}
		New("inGameBrag_score", New("inGameBrag", panel), typeof(UILabel));
		GameObject defy = New("defyUI", panel);
		New("defyUINoFriends", defy);
		void Button(GameObject button, enumButtonFacebook type) { button.AddComponent<FacebookButton>().type = type; }
		Button(New("defyUIdefyButton", defy), enumButtonFacebook.facebookPostDefy);
		Button(panel.transform.Find("ingame_ConnectButton").gameObject, enumButtonFacebook.FaceBookLogin);
		Button(panel.transform.Find("ingame_InviteButton").gameObject, enumButtonFacebook.FaceBookInvite);
		Button(panel.transform.Find("ingame_DefyButton").gameObject, enumButtonFacebook.facebookDefy);
		GameObject brag = panel.transform.Find("inGameBrag").gameObject, ask = panel.transform.Find("askForPermissionsScore").gameObject;
		Button(New("inGameBrag_brag", brag), enumButtonFacebook.FaceBookBrag);
		Button(New("inGameBrag_dontBrag", brag), enumButtonFacebook.FaceBookDontBrag);
		Button(New("askForPermissionsScore_yes", ask), enumButtonFacebook.facebookPermissionsScoreYes);
		Button(New("askForPermissionsScore_no", ask), enumButtonFacebook.facebookPermissionsScoreNo);

		// Added last: the list's Awake looks every object above up by name.
		root.AddComponent<UIListFacebookDontDestroy>();
		root.AddComponent<DrarevioFaceBook>();
		var list = root.AddComponent<DrarevioFacebookListScores>();
		list.menu_scorePrefab = ScoreRow("menu_score");
		list.ingame_scorePrefab = ScoreRow("ingame_score");
	}

	/// <summary>A friend's row: name, score, photo, and the check box (background and tick) hidden.</summary>
	static GameObject ScoreRow(string name)
	{
		GameObject row = Prefab(name, typeof(Score));
		Score s = row.GetComponent<Score>();
		s.playerName = New("name", row, typeof(UILabel)).GetComponent<UILabel>();
		s.score = New("score", row, typeof(UILabel)).GetComponent<UILabel>();
		s.photo = New("photo", row, typeof(UITexture)).GetComponent<UITexture>();
		s.thickbg = New("thickbg", row, typeof(UISprite)).GetComponent<UISprite>();
		s.thick = New("thick", row, typeof(UISprite)).GetComponent<UISprite>();
		s.thickbg.enabled = s.thick.enabled = false;
		return row;
	}
}
