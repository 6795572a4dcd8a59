using UnityEngine;
using ELLEDEX;

using System;


/// <summary>
/// Handles presses for the rate prompt; the buttons reach OnPress through the handler assigned in
/// Start.
/// </summary>
public class DialogBoxDemoControlScript : MonoBehaviour, DialogButton.ButtonEvent
{
	public DialogBox dialbox; //assign this in editor
	public DialogButton[] buttons; //assign these in editor
	
	private static DialogBoxDemoControlScript _instance;
	
	/*Handling Events*/
	void DialogButton.ButtonEvent.OnPress(DialogButton button)
	{
		// Every button, including Close, records that the player has been asked once.
		PlayerPrefs.SetInt("isFirstAskForRate", 1);
		switch(button.type)
		{
		case DialogButton.buttonType.DIALOGUE_CLOSE:
			dialbox.close();
			break;
		case DialogButton.buttonType.DIALOGUE_VALID:
			if (dialbox.type == DialogBox.DialogType.TYPE_VALID)
			{
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				dialbox.close();
			}
			break;
		case DialogButton.buttonType.DIALOGUE_YES:
			
			SoundManager.Instance.PlaySound("sfx_menu_pause");
			
			ELLEDEX.PluginScriptBase.Instance.rate();
			
			
			// Both Yes and the ask button set dontaskagain; No and Close leave it unset.
			PlayerPrefs.SetInt("dontaskagain", 1);
			dialbox.close();
			break;
		case DialogButton.buttonType.DIALOGUE_NO:
			SoundManager.Instance.PlaySound("sfx_menu_pause");
			dialbox.close();
			break;
		case DialogButton.buttonType.DIALOGUE_ASK:
			PlayerPrefs.SetInt("dontaskagain", 1);
			dialbox.close();
			break;
		case DialogButton.buttonType.DIALOGUE_NEWS:
			break;
		}
	}
	
	public static DialogBoxDemoControlScript instance
	{
		get {return _instance;}
	}
	
	//We need to make sure to delete other instances
	//we only need one of this
	void Awake()
	{
		//Handling Singleton
        if (_instance != null && _instance != this)
        {
            Destroy(this);
			Destroy(this.gameObject);
			return;
        }

        _instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		int i;
		//assigning the "button" members to each DialogButton
		//DO NOT REMOVE
		for(i=0; i<buttons.Length; i++)
		{
			// Unassigned slots in the buttons array are skipped.
			if(buttons[i]==null){continue;}
			buttons[i].handler = this;
		}

		//If you do dialbox.open() here, the dialgoue will pop up
		//everytime you swap to the scene you attached this dialog to.
		//Only do something like setmaxTimeBeforeClose here
		
		dialbox.type = DialogBox.DialogType.TYPE_ASK4RATE;
		dialbox.isFirstAskForRate = true;
		
		dialbox.setPromptTexts(ELLEDEX.Managers.TextManager.GetText("res_quit_yes"), ELLEDEX.Managers.TextManager.GetText("res_quit_no"));
		
	    dialbox.noAskText = ELLEDEX.Managers.TextManager.GetText("res_noask");
		
        dialbox.titleText = ELLEDEX.Managers.TextManager.GetText("res_ask4ratetitle");
		// %1s in the prompt text is replaced with the app_name text.
		dialbox.contentText = ELLEDEX.Managers.TextManager.GetText("res_ask4rate").Replace("%1s", ELLEDEX.Managers.TextManager.GetText("app_name"));
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
