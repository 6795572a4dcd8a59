/*
 * Checks the ask-for-rate dialog shown at game over. Its title, question and button texts come
 * from TextManager, with "%1s" in the question replaced by the app name. Each button either just
 * closes the box or also stores a choice in PlayerPrefs. Click sends OnClick to the button found
 * at the index of the enum value.
 */
using ELLEDEX.Managers;
using UnityEngine;
using Xunit;
using ButtonType = DialogButton.buttonType;

public class RateDialogTests
{
	static DialogBox Box { get { return DialogBoxDemoControlScript.instance.dialbox; } }
	static void Click(ButtonType t) { DialogBoxDemoControlScript.instance.buttons[(int)t].SendMessage("OnClick"); }

	[Fact]
	public void GameOverAsksForRateUntilYes()
	{
		Launch.Game();
		Assert.Equal(TextManager.GetText("res_ask4ratetitle"), Box.titleLabel.text);
		Assert.Equal(TextManager.GetText("res_ask4rate").Replace("%1s", TextManager.GetText("app_name")), Box.contentLabel.text);
		Assert.Contains(TextManager.GetText("app_name"), Box.contentLabel.text);
		Assert.Equal(TextManager.GetText("res_quit_yes"), Box.yesLabel.text);
		Assert.Equal(TextManager.GetText("res_noask"), Box.noAskLabel.text);
		UIRootGameOverManager.Instance.showAskForRate();
		Assert.True(Box.gameObject.activeSelf);
		// Yes plays the menu sound, opens the store page, closes the box and sets both prefs to 1.
		// After that, showAskForRate no longer opens it.
		Click(ButtonType.DIALOGUE_YES);
		Assert.True(SoundManager.Instance.getAudioSource("sfx_menu_pause").isPlaying);
		Assert.Contains(up.Phone.calls, c => c.method == "showGooglePlayGamePage");
		Assert.True(PlayerPrefs.GetInt("dontaskagain") == 1 && PlayerPrefs.GetInt("isFirstAskForRate") == 1);
		Assert.False(Box.gameObject.activeSelf);
		UIRootGameOverManager.Instance.showAskForRate();
		Assert.False(Box.gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void NoAndCloseOnlyCloseAskStopsValidOnlyClosesValidDialogs()
	{
		Launch.Game();
		foreach (ButtonType t in new[] { ButtonType.DIALOGUE_NO, ButtonType.DIALOGUE_CLOSE })
		{
			Box.open();
			Click(t);
			Assert.False(Box.gameObject.activeSelf);
		}
		// No and close only close the box, leaving dontaskagain at 0 while isFirstAskForRate is
		// already 1.
		Assert.True(PlayerPrefs.GetInt("dontaskagain") == 0 && PlayerPrefs.GetInt("isFirstAskForRate") == 1);
		Box.open();
		// Valid closes the box only once its type is TYPE_VALID.
		Click(ButtonType.DIALOGUE_VALID);
		Assert.True(Box.gameObject.activeSelf);
		Box.type = DialogBox.DialogType.TYPE_VALID;
		Click(ButtonType.DIALOGUE_VALID);
		Assert.False(Box.gameObject.activeSelf);
		Box.open();
		// The don't-ask button stores dontaskagain as 1 and closes the box.
		Click(ButtonType.DIALOGUE_ASK);
		Assert.True(PlayerPrefs.GetInt("dontaskagain") == 1 && !Box.gameObject.activeSelf);
	}
}
