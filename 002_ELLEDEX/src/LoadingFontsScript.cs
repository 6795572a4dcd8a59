/*
 * On Awake, points each reference font at a replacement font picked by the current TextManager
 * language.
 */
using UnityEngine;
using ELLEDEX.Managers;
using System.Collections.Generic;

[System.Serializable]
public class FontReplace {
	public string lng;
	public List<UIFont> listFont;
}

public class LoadingFontsScript : MonoBehaviour {
	
	public List<UIFont> listFontRef;
	public List<FontReplace>  listFontReplacement;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake()
	{
		for(int g=0; g<listFontReplacement.Count; g++){
			// The last entry applies without checking its language, as a fallback; each list it
			// uses must hold at least as many fonts as listFontRef.
			if(g == (listFontReplacement.Count-1))
			{
				for(int f=0; f<listFontRef.Count; f++){
					listFontRef[f].replacement = listFontReplacement[g].listFont[f];
				}
			}
			else
			{
				if(listFontReplacement[g].lng == ELLEDEX.Managers.TextManager.GetLang()){
					for(int f=0; f<listFontRef.Count; f++){
						listFontRef[f].replacement = listFontReplacement[g].listFont[f];
					}
					break;
				}
			}
		}

	}
}
