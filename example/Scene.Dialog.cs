using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The rate prompt: the dialog with its labels and one button per type, hidden until game over
	/// opens it, and the script that fills it and handles its buttons.</summary>
	static partial void RateDialog()
	{
		GameObject dialog = New("DialogBox", null, typeof(DialogBox));
		DialogBox box = dialog.GetComponent<DialogBox>();
		box.titleLabel = New("Title", dialog, typeof(UILabel)).GetComponent<UILabel>();
		box.contentLabel = New("Content", dialog, typeof(UILabel)).GetComponent<UILabel>();
		var buttons = (DialogButton.buttonType[])Enum.GetValues(typeof(DialogButton.buttonType));
		var control = New("DialogBoxControl", null, typeof(DialogBoxDemoControlScript)).GetComponent<DialogBoxDemoControlScript>();
		control.dialbox = box;
		control.buttons = new DialogButton[buttons.Length];
		foreach (DialogButton.buttonType t in buttons)
		{
			control.buttons[(int)t] = New(t.ToString(), dialog, typeof(DialogButton), typeof(UILabel)).GetComponent<DialogButton>();
			control.buttons[(int)t].type = t;
		}
		box.yesLabel = control.buttons[(int)DialogButton.buttonType.DIALOGUE_YES].GetComponent<UILabel>();
		box.noLabel = control.buttons[(int)DialogButton.buttonType.DIALOGUE_NO].GetComponent<UILabel>();
		box.noAskLabel = control.buttons[(int)DialogButton.buttonType.DIALOGUE_ASK].GetComponent<UILabel>();
		dialog.SetActive(false);
		UnityEngine.Object.FindObjectOfType<UIRootGameOverManager>().dialogAskForRate = box;
	}
}
