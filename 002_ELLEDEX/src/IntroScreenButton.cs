/*
 * A button on the intro screen. A PlayNow button activates the next scene. A ListItem button opens
 * its market link and reports the click, but only once setImageAndLabelInList has given it a
 * non-empty link.
 */
using UnityEngine;


public class IntroScreenButton : MonoBehaviour {
	
	public UILabel label;
	public UITexture texture;

	public DrarevioIntroScreen.preHome.preHomeItem itemFromApi;
	
	public IntroScreenButtonType introScreenButtonType;
	
	public string urlClick = string.Empty;
	public string pname = string.Empty;
	
	public enum IntroScreenButtonType
	{
		None,
		PlayNow,
		ListItem
	
	}
	
	private void OnClick() {
		Debug.Log("click ! ");
		switch(introScreenButtonType)
		{
			case IntroScreenButtonType.PlayNow:
				DrarevioIntroScreen.Instance.loadNextScene();
				break;
			case IntroScreenButtonType.ListItem:
				// urlClick is emptied by cleanImageAndLabelInList and set by
				// setImageAndLabelInList, so a button whose icon step has not yet run ignores
				// clicks.
				if(urlClick != string.Empty)
				{
					Application.OpenURL(urlClick);
					DrarevioIntroScreen.Instance.preHomeClick(itemFromApi);
				}
				break;
		}
	}
	
	public void cleanImageAndLabelInList()
	{
		label.text = string.Empty;
		urlClick = string.Empty;
		texture.mainTexture = null;
	}
	public void setImageAndLabelInList(byte[] b, string text, string urlMarket)
	{
		label.text = text;
		
		if(b != null)
		{
			// LoadImage resizes the texture to the decoded image, so 75x75 is only the starting
			// size.
			Texture2D tex2D = new Texture2D(75, 75, TextureFormat.ARGB32, false);
			tex2D.LoadImage(b);
			texture.mainTexture = tex2D;
		}
		
		
		urlClick = urlMarket;
		
	}
}
