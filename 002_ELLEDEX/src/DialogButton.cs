using UnityEngine;

public class DialogButton : MonoBehaviour
{
	public interface ButtonEvent
	{
		void OnPress(DialogButton button);
	}

	public enum buttonType { DIALOGUE_CLOSE, DIALOGUE_VALID, DIALOGUE_YES, DIALOGUE_NO, DIALOGUE_ASK, DIALOGUE_NEWS }

	public buttonType type;
	public ButtonEvent handler;
}
