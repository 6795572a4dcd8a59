/*
 * Builds the game's UI in code under one UIGame root, with its managers on the root itself. Two
 * local helpers do the repeated work. Widget creates a child carrying one component and returns
 * that component. Button names a child after its enum value and gives it a GameButton of that
 * type. Screens are created and filled, and some parts are then hidden. The fonts object stays
 * inactive while its lists are filled. Each sound becomes a child object named with the sound's
 * name.
 */
using System.Collections.Generic;
using ELLEDEX.Utils.Label;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The game's UI: the HUD root (its first child the HUD camera), the pause and game-over roots
	/// under UIGameManager, the game's buttons on their screens and the back key's button above them,
	/// the SoundManager with one AudioSource per sound and music the code plays, ManagerAch and GlobalManager,
	/// and the fonts of the languages that have their own (blank placeholders).
	/// </summary>
	static partial void GameUI()
	{
		GameObject ui = New("UIGame", null, typeof(GlobalManager), typeof(ManagerAch));
		UIGameManager game = ui.AddComponent<UIGameManager>();
		T Widget<T>(string name, GameObject parent) where T : Component { return New(name, parent, typeof(T)).GetComponent<T>(); }
		GameObject Button(GlobalEnums.enumButtonGame type, GameObject parent, params System.Type[] more)
		{
			GameObject b = New(type.ToString(), parent, more);
			b.AddComponent<GameButton>().type = type;
			return b;
		}

		game.UIRootHUDDisplay = New("UIRootHUDDisplay", ui);
		Camera hudCamera = New("HUDCamera", game.UIRootHUDDisplay, typeof(Camera), typeof(UICamera)).GetComponent<Camera>();
		HudManager hud = game.UIRootHUDDisplay.AddComponent<HudManager>();
		hud.labelDistance = Widget<UILabel>("distance", game.UIRootHUDDisplay);
		hud.jaugeSpeed = Widget<UISlider>("jaugeSpeed", game.UIRootHUDDisplay);
		hud.horloge = New("horloge", game.UIRootHUDDisplay, typeof(UISprite));
		hud.horloge.SetActive(false);
		hud.labelMoney = Widget<UILabel>("money", game.UIRootHUDDisplay);
		hud.jaugeSuperMan = Widget<UISlider>("jaugeSuperMan", game.UIRootHUDDisplay);
		hud.jaugeContinue = Widget<UISlider>("jaugeContinue", game.UIRootHUDDisplay);
		// continueContinue is the jaugeContinue slider's own object, not a separate one.
		hud.continueContinue = hud.jaugeContinue.gameObject;
		hud.popUp = New("popUpBeaten", game.UIRootHUDDisplay);
		hud.popUpName = Widget<UILabel>("name", hud.popUp);
		hud.popUpSuperMan = New("tutoSuperMan", hud.popUp, typeof(UILabel));
		hud.popUpContinue = New("tutoContinue", hud.popUp, typeof(UILabel));
		// Hidden after its children exist; they keep their own active flag and show again when
		// popUp is shown.
		hud.popUp.SetActive(false);
		// scoreLines is made at the scene root, outside the HUD, unlike the other HUD fields.
		hud.scoreLines = New("scoreLines").transform;
		hud.scoreLinePrefab = Prefab("scoreLine", typeof(UILabel), typeof(UITexture));
		Button(GlobalEnums.enumButtonGame.Pause, game.UIRootHUDDisplay, typeof(UISprite));
		// The superman button polls the touches itself, at the screen's bottom right, and acts on press.
		GameObject superMan = Button(GlobalEnums.enumButtonGame.continueSuperMan, game.UIRootHUDDisplay, typeof(UISprite), typeof(UIEventTrigger), typeof(HUDButton));
		// This position is in world coordinates, and HUDButton gets the HUD camera made above.
		superMan.transform.position = new Vector3(2.4f, -4.4f, 0);
		superMan.GetComponent<HUDButton>().uicam = hudCamera;
		// SendMessage calls OnClick on each script on this object that defines it; the lambda
		// captures superMan, so the delegate always targets this button.
		superMan.GetComponent<UIEventTrigger>().onPress.Add(new EventDelegate(() => superMan.SendMessage("OnClick")));

		game.UIRootPause = New("UIRootPause", ui, typeof(UILabel));
		foreach (GlobalEnums.enumButtonGame type in new[] { GlobalEnums.enumButtonGame.Resume, GlobalEnums.enumButtonGame.inputGyro,
			GlobalEnums.enumButtonGame.InputTouch, GlobalEnums.enumButtonGame.GameCenter, GlobalEnums.enumButtonGame.Achievements })
			Button(type, game.UIRootPause, typeof(UILabel));
		game.UIRootGameOver = New("UIRootGameOver", ui);
		UIRootGameOverManager over = game.UIRootGameOver.AddComponent<UIRootGameOverManager>();
		over.continueOffer = New("continueOffer", game.UIRootGameOver, typeof(UILabel));
		over.finalGameOver = New("finalGameOver", game.UIRootGameOver, typeof(UILabel));
		Button(GlobalEnums.enumButtonGame.paidContinue, over.continueOffer, typeof(UILabel));
		Button(GlobalEnums.enumButtonGame.Retry, over.continueOffer, typeof(UILabel));
		// Retry is made twice, one object under each game-over screen, both named Retry.
		Button(GlobalEnums.enumButtonGame.Retry, over.finalGameOver, typeof(UILabel));
		// back is a direct child of UIGame, so hiding the pause or game-over roots does not hide
		// it.
		Button(GlobalEnums.enumButtonGame.back, ui);
		UILabel caption = Widget<UILabel>("caption", over.finalGameOver);
		caption.text = "res_score";
		UILabelTranslator translator = caption.gameObject.AddComponent<UILabelTranslator>();
		// Empty Font objects fill the translator's three font fields.
		translator.FontJap = new Font(); translator.FontChinese = new Font(); translator.FontKorean = new Font();
		UILabelResizeFontByTranslation resize = caption.gameObject.AddComponent<UILabelResizeFontByTranslation>();
		// A chained assignment: all three resizes are 80.
		resize.JapaneseResize = resize.ChineseResize = resize.KoreanResize = 80;
		over.labelDistance = Widget<UILabel>("distance", game.UIRootGameOver);
		over.labelBest = Widget<UILabel>("best", game.UIRootGameOver);
		over.labelMoney = Widget<UILabel>("money", game.UIRootGameOver);

		// The fonts are set before Awake; the last entry is the fallback.
		GameObject fonts = new GameObject("LoadingFonts");
		fonts.SetActive(false);
		LoadingFontsScript loading = fonts.AddComponent<LoadingFontsScript>();
		// FontRef and each Font-<lng> are UIFont children of the inactive fonts object, for
		// example Font-ja for ja.
		loading.listFontRef.Add(Widget<UIFont>("FontRef", fonts));
		foreach (string lng in new[] { "ja", "zh-rcn", "ko", "en" })
			loading.listFontReplacement.Add(new FontReplace { lng = lng, listFont = new List<UIFont> { Widget<UIFont>("Font-" + lng, fonts) } });
		fonts.SetActive(true);

		GameObject sounds = New("SoundManager", null, typeof(SoundManager));
		foreach (string name in new[] { "sfx_ingame_coin", "sfx_ingame_magnet_coin", "sfx_menu_pause", "sfx_ingame_bonus_bonus_fast_off",
			"sfx_ingame_loosebubble", "sfx_ingame_bonus_bonus_fast_on", "sfx_ingame_bonus_bomb", "sfx_ingame_bonus_superman_on", "sfx_ingame_superman" })
			New(name, sounds, typeof(AudioSource));
		foreach (string name in new[] { "music_menu_loop", "music_ingame", "sfx_ingame_fast_loop" })
			Widget<AudioSource>(name, sounds).loop = true;
	}
}
