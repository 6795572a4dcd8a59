using UnityEngine;

public class DialogBox : MonoBehaviour
{
	public enum DialogType { TYPE_VALID, TYPE_ASK4RATE }
	public DialogType type;
	public bool isFirstAskForRate;
	public string titleText;
	public string contentText;
	public string noAskText;
	public void setPromptTexts(string yes, string no) { }
	public void open() { }
	public void close() { }
}
