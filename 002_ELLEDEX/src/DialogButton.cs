using UnityEngine;

/// <summary>
/// A button of the dialog: NGUI's click hands it to its handler.
/// </summary>
public class DialogButton : MonoBehaviour
{
	public interface ButtonEvent
	{
		void OnPress(DialogButton button);
	}

	public enum buttonType { DIALOGUE_CLOSE, DIALOGUE_VALID, DIALOGUE_YES, DIALOGUE_NO, DIALOGUE_ASK, DIALOGUE_NEWS }

	public buttonType type;
	public ButtonEvent handler;

	void OnClick()
	{
		handler.OnPress(this);
	}
}
