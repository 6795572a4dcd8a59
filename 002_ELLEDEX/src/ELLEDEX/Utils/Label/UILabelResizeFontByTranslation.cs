/*
 * Shrinks this object's local scale once, when Unity calls Start, according to the language code
 * that TextManager reports. Each public field is a percentage for one language, where 100 means no
 * change. Start tests the codes in order and acts on the first match only. The matched percentage
 * is multiplied into the current scale, and only values below 100 are applied, so the object can
 * shrink but never grow. A code that is not listed leaves the object untouched.
 */
using UnityEngine;
using ELLEDEX.Managers;

namespace ELLEDEX.Utils.Label
{
	public class UILabelResizeFontByTranslation : MonoBehaviour
	{
		/// <summary>
		/// Percentage for "zh-rcn". The fields are floats, so 80 / 100 gives 0.8 rather than
		/// integer 0.
		/// </summary>
		public float ChineseResize = 100;
		public float JapaneseResize = 100;
		public float KoreanResize = 100;
		
		/// <summary>
		/// Each of these maps to one code below, for example SerboCroatianResize to "sr" and
		/// PortugueseResize to "pt-br". No other code in this class reads them.
		/// </summary>
		public float CzechResize = 100;
		public float FinnishResize = 100;
		public float FrenchResize = 100;
		public float GermanResize = 100;
		public float GreekResize = 100;
		public float IndonesianResize = 100;
		public float ItalianResize = 100;
		public float LithuanianResize = 100;
		public float PolishResize = 100;
		public float PortugueseResize = 100;
		public float RomanianResize = 100;
		public float RussianResize = 100;
		public float SerboCroatianResize = 100;
		public float TurkishResize = 100;

		// Use this for initialization
		void Start()
		{
			// Codes are compared exactly, so "zh-rcn" and "pt-br" must match TextManager's code
			// character for character. Only x and y are scaled; z is kept.
			if (TextManager.GetLang() == "ja")
			{
				// A value of 100 or more fails this test, so 120 leaves the scale as it is instead
				// of enlarging it.
				if (JapaneseResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (JapaneseResize / 100), transform.localScale.y * (JapaneseResize / 100), transform.localScale.z);
			}
			else if (TextManager.GetLang() == "ko")
			{
				if (KoreanResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (KoreanResize / 100), transform.localScale.y * (KoreanResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang() == "zh-rcn")
			{
				if (ChineseResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (ChineseResize / 100), transform.localScale.y * (ChineseResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang() == "lt")
			{
				// Worked case: with LithuanianResize at 75 and scale (2, 2, 1), x and y become 2 *
				// 0.75 = 1.5, giving (1.5, 1.5, 1).
				if (LithuanianResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (LithuanianResize / 100), transform.localScale.y * (LithuanianResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "pt-br")
			{
				if (PortugueseResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (PortugueseResize / 100), transform.localScale.y * (PortugueseResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "it")
			{
				if (ItalianResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (ItalianResize / 100), transform.localScale.y * (ItalianResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "cs")
			{
				// A value of 0 passes the test and collapses x and y to zero. A negative value
				// passes too and flips the object on both axes.
				if (CzechResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (CzechResize / 100), transform.localScale.y * (CzechResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "de")
			{
				if (GermanResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (GermanResize / 100), transform.localScale.y * (GermanResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "pl")
			{
				if (PolishResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (PolishResize / 100), transform.localScale.y * (PolishResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "ru")
			{
				// The factor multiplies whatever scale the object has when Start runs, not a fixed
				// base size.
				if (RussianResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (RussianResize / 100), transform.localScale.y * (RussianResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "sr")
			{
				if (SerboCroatianResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (SerboCroatianResize / 100), transform.localScale.y * (SerboCroatianResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "ro")
			{
				if (RomanianResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (RomanianResize / 100), transform.localScale.y * (RomanianResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "tr")
			{
				// GetLang is called again for every branch tested, so a code near the end of the
				// chain is reached only after all earlier comparisons fail.
				if (TurkishResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (TurkishResize / 100), transform.localScale.y * (TurkishResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "fi")
			{
				if (FinnishResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (FinnishResize / 100), transform.localScale.y * (FinnishResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "id")
			{
				if (IndonesianResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (IndonesianResize / 100), transform.localScale.y * (IndonesianResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "el")
			{
				if (GreekResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (GreekResize / 100), transform.localScale.y * (GreekResize / 100), transform.localScale.z);	
			}
			else if (TextManager.GetLang () == "fr")
			{
				// This is the last code tested. Start runs once, so a language change after that
				// does not rescale the object.
				if (FrenchResize < 100)
					transform.localScale = new Vector3(transform.localScale.x * (FrenchResize / 100), transform.localScale.y * (FrenchResize / 100), transform.localScale.z);	
			}
		}
	}
}
