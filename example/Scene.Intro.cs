/*
 * Sets up the intro screen. StartIntroService starts the intro's service and stores its address in
 * DrarevioIntroScreen's static apiUrl. IntroScreen builds the scroll list, its row template, the
 * play button and the loading widgets, then hands them to the DrarevioIntroScreen component.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Starts the intro's web-service stand-in on loopback and points the intro at it.</summary>
	public static Stubs.IntroService StartIntroService()
	{
		Stubs.IntroService service = Stubs.IntroService.Start();
		// apiUrl is static, so one address is shared by every intro screen built afterwards.
		DrarevioIntroScreen.apiUrl = service.apiUrl;
		return service;
	}

	/// <summary>The intro: the scrolling app list, the loading bar with its label, and the Play button.</summary>
	static partial void IntroScreen()
	{
		GameObject ui = New("UI Root", null, typeof(UIRoot));
		GameObject view = New("ScrollView", ui, typeof(UIScrollView), typeof(IntroScreenPositionScrollView));
		GameObject wrap = New("WrapContent", view, typeof(UIWrapContent));

		// ListButton is a prefab template for list rows, with its label and icon as children.
		GameObject prefab = Prefab("ListButton", typeof(IntroScreenButton));
		var button = prefab.GetComponent<IntroScreenButton>();
		button.introScreenButtonType = IntroScreenButton.IntroScreenButtonType.ListItem;
		button.label = New("Label", prefab, typeof(UILabel)).GetComponent<UILabel>();
		button.texture = New("Icon", prefab, typeof(UITexture)).GetComponent<UITexture>();

		New("PlayButton", ui, typeof(IntroScreenButton)).GetComponent<IntroScreenButton>().introScreenButtonType = IntroScreenButton.IntroScreenButtonType.PlayNow;
		New("ImageCache", null, typeof(IntroScreenImageCacheManager));

		var intro = New("IntroScreen", null, typeof(DrarevioIntroScreen)).GetComponent<DrarevioIntroScreen>();
		intro.PackageName = "example.game";
		intro.prefabButtonForList = prefab;
		intro.wrapContent = wrap.GetComponent<UIWrapContent>();
		intro.uiScrollView = view.GetComponent<UIScrollView>();
		intro.uiSlider = New("LoadingBar", ui, typeof(UISlider)).GetComponent<UISlider>();
		intro.labelProgress = New("LoadingLabel", ui, typeof(UILabel)).GetComponent<UILabel>();
	}
}
