using UnityEngine;

/// <summary>
/// The prompt dialog: its texts go on its labels; open shows it and close hides it.
/// </summary>
public class DialogBox : MonoBehaviour
{
	public enum DialogType { TYPE_VALID, TYPE_ASK4RATE }
	public DialogType type;
	public bool isFirstAskForRate;
	public UILabel titleLabel;
	public UILabel contentLabel;
	public UILabel noAskLabel;
	public UILabel yesLabel;
	public UILabel noLabel;
	public string titleText { get { return titleLabel.text; } set { titleLabel.text = value; } }
	public string contentText { get { return contentLabel.text; } set { contentLabel.text = value; } }
	public string noAskText { get { return noAskLabel.text; } set { noAskLabel.text = value; } }

	public void setPromptTexts(string yes, string no)
	{
		yesLabel.text = yes;
		noLabel.text = no;
	}

	public void open() { gameObject.SetActive(true); }
	public void close() { gameObject.SetActive(false); }
}
