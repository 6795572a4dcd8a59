using UnityEngine;
using ELLEDEX.Managers;

namespace ELLEDEX.Utils.Label
{
	public class UILabelTranslator : MonoBehaviour
	{
		public Font FontJap;
		public Font FontChinese;
		public Font FontKorean;
		public Font FontGreek;
		
		private UILabel thisLabel;
		
		public bool translateMe = true;
		
		// Use this for initialization
		void Start() {
			thisLabel = GetComponent<UILabel>();		
			string lang = TextManager.GetLang();
			if (thisLabel != null)
			{
				// Only ja, zh-rcn, ko and el switch fonts, and only when that font is assigned.
				// Otherwise the label keeps its own font.
				if (lang == "ja")
				{
					if (FontJap != null)
						thisLabel.trueTypeFont = FontJap;
				}
				else if (lang == "zh-rcn")
				{
					if (FontChinese != null)
						thisLabel.trueTypeFont = FontChinese;
				}
				else if (lang == "ko")
				{
					if (FontKorean != null)
						thisLabel.trueTypeFont = FontKorean;
				}	
				else if (lang == "el")
				{
					if (FontGreek != null)
						thisLabel.trueTypeFont = FontGreek;
				}
				
				// The label's current text is the lookup key. This runs once, so text set later is
				// not translated.
				if (translateMe)
				{
					thisLabel.text = TextManager.GetText(thisLabel.text);
				}
			}		
		}
	}
}
