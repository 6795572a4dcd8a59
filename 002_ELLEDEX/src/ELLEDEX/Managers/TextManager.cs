using System;
using System.IO;
using System.Collections;
using ELLEDEX.AndroidPlugin;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace ELLEDEX.Managers
{
	/// /** <summary>
	/// Class TextManager
	/// Description : Gere les traductions (et uniquement ca)
	/// </summary> */ 
	public class TextManager : MonoBehaviour
	{
		private static TextManager instance;
		/// <summary>
		/// textTable holds the current language; defaultTextTable holds English and is only
		/// consulted by GetText when a key is absent from textTable.
		/// </summary>
		private static Hashtable textTable;
		private static Hashtable defaultTextTable;
		
		public string lang = "en";
		/// <summary>
		/// Picks lang from the system language; the country code only splits Portuguese (pt or
		/// pt-br) and Chinese (zh-rtw or zh-rcn). Unlisted languages fall back to "en". Sets the
		/// static _filename read when Instance loads.
		/// </summary>
		private TextManager() {
			string country = Core.getCountry();
			switch(Application.systemLanguage)
			{
			case SystemLanguage.English:
				lang = "en";
				break;
			case SystemLanguage.French:
				lang = "fr";
				break;
			case SystemLanguage.Czech:
				lang = "cs";
				break;
			case SystemLanguage.German:
				lang = "de";
				break;
			case SystemLanguage.Spanish:
				if(country.Equals("ES")){
					lang = "es";
				}else{
					lang = "es";	
				}
				break;
			case SystemLanguage.Finnish:
				lang = "fi";
				break;
			case SystemLanguage.Hungarian:
				lang = "hu";
				break;
			case SystemLanguage.Indonesian:
				lang = "id";
				break;
			case SystemLanguage.Japanese:
				lang = "ja";
				break;
			case SystemLanguage.Norwegian:
				lang = "no";//ou nn
				break;
			case SystemLanguage.Portuguese:
				if(country.Equals("PT")){
					lang = "pt";
				}else{
					lang = "pt-br";	
				}
				
				break;
			case SystemLanguage.Slovak:
				lang = "sk";
				break;
			case SystemLanguage.Vietnamese:
				lang = "vi";
				break;
			case SystemLanguage.Chinese:
				if(country.Equals("TW")){
					lang = "zh-rtw";	
				}else{
					lang = "zh-rcn";	
				}
				break;
			case SystemLanguage.Dutch:
				lang = "nl";
				break;
			case SystemLanguage.Romanian:
				lang = "ro";
				break;
			case SystemLanguage.Russian:
				lang = "ru";
				break;
			case SystemLanguage.Swedish:
				lang = "sv";
				break;
			case SystemLanguage.Turkish:
				lang = "tr";
				break;
			case SystemLanguage.Italian:
				lang = "it";
				break;
			case SystemLanguage.Thai:
				lang = "th";
				break;
			case SystemLanguage.Korean:
				lang = "ko";
				break;
			case SystemLanguage.Polish:
				lang = "pl";
				break;
			case SystemLanguage.Danish:
				lang = "da";
				break;
			default:
				lang = "en";
				break;
			}
			
			_filename = "string-"+lang;
		}
		
		private static string _filename = string.Empty;

		/// <summary>
		/// Order matters: English is loaded into textTable, copied into defaultTextTable, then
		/// textTable is cleared and refilled with the device language. Reversing it would leave
		/// non-English text in the fallback table.
		/// </summary>
		private static TextManager Instance{
			get {
				if (instance == null) {
					GameObject obj = new GameObject("Default TextManager");
					// instance is set before loading, so the GetInstance calls inside
					// LoadLanguageDefault and LoadLanguage return it instead of recursing.
					instance = (TextManager)obj.AddComponent(typeof(TextManager));

					LoadLanguageDefault();
					
					if (defaultTextTable == null) {
						defaultTextTable = new Hashtable();
					}
					foreach (DictionaryEntry item in textTable)
					{
						object s = item.Key;
						object d = item.Value;
						
						// A key already present keeps its first value.
						if (defaultTextTable.Contains(s) == false)
						{
							defaultTextTable.Add(s,d);
						}						
					}
					
					LoadLanguage(_filename);
				}
				
				return instance;
			}
		}
		
		/// /** <summary>
		/// Method : TextManager GetInstance()
		/// Description : Recupere l'instance du TextManager
		/// Returns : L'instance du TextManager
	    /// </summary> */
		public static TextManager GetInstance(){
			return Instance;
		}

		/// /** <summary>
		/// Method : string GetLang()
		/// Description : Recupere la langue courante
		/// Returns : La langue courante
	    /// </summary> */
		public static string GetLang(){
			return Instance.lang;
		}

		/// /** <summary>
		/// Method : bool LoadLanguage(string filename)
		/// Description : Charge la langue (fichier de langue) en cours.
		/// Returns : Vrai si la langue a correctement ete chargee.
		 //// /// Parameters : string filename : le nom du fichier de langue.
	    //// /** <summary>
		public static bool LoadLanguage(string filename)
		{
			GetInstance();
			// A null filename sets textTable to null; GetText then returns every key unchanged.
			if (filename == null) {
				textTable = null;
				return false;
			}
			if (textTable == null) {
				textTable = new Hashtable();
			}
			textTable.Clear();							
			
			// The language file loads before the common file, and duplicates are ignored, so it
			// wins on shared keys.
			loadLanguageFileIntoTextTable("Languages/"+filename);
			loadLanguageFileIntoTextTable ("Languages/Common/common-"+GetLang());

			return true;
		}
		
		/// /** <summary>
		/// Method : bool LoadLanguageDefault()
		/// Description : Charge la langue par defaut (string-en) en cours.
		/// Returns : Vrai si la langue a correctement ete chargee.
	    /// </summary> */
		public static bool LoadLanguageDefault()
		{
			GetInstance();
			if (textTable == null) {
				textTable = new Hashtable();
			}
			textTable.Clear();							
			
			loadLanguageFileIntoTextTable("Languages/string-en");
			loadLanguageFileIntoTextTable ("Languages/Common/common-en");
			
			return true;
		}
		
		private static void loadLanguageFileIntoTextTable(string fullpath) {
			TextAsset txt = (TextAsset)Resources.Load(fullpath, typeof(TextAsset));
			
			// A missing file adds nothing; GetText then falls back to the English table.
			if (txt == null) {
				Debug.Log("[TextManager] "+fullpath+" file not found. Using default string-en instead");
				return;
			}
			
			StringReader sr = new StringReader(txt.text);
			
			string stringID = null;
			string stringMsgStr = null;
			string line;
			bool multiligne = false;
			
			while (true) {
				line = sr.ReadLine();
				
				if (line == null)
					break;
				else
				{
					// Continuation lines of a multi-line msgstr are not trimmed, so their spacing
					// is kept.
					if(!multiligne)
						line = line.Trim();
					if (line.StartsWith("msgid \"")) {
						// Strips the 7-character prefix and the closing quote: msgid "title" gives
						// title.
						stringID = line.Substring(7, line.Length - 8);
					} else if (line.StartsWith("msgstr \"")) {
						// A final unescaped quote closes a one-line value; a trailing \" is a
						// quote inside the text, so the value continues.
						if(line.EndsWith("\"") && !line.EndsWith("\\\""))
						{
							stringMsgStr = line.Substring(8, line.Length - 9);
							multiligne=false;
						}
						else
						{
							stringMsgStr = line.Substring(8, line.Length - 8);
							multiligne = true;
						}
					}
					else if (multiligne)
					{
						if(line.EndsWith("\"") && !line.EndsWith("\\\""))
						{
							stringMsgStr += line.Substring(0, line.Length-1);
							multiligne=false;
						}
						else
						{
							stringMsgStr += line.Substring(0, line.Length);
							multiligne = true;
						}
					}
					else if(stringID != null && stringMsgStr != null) {
						multiligne =false;
						if (textTable.Contains(stringID) == false)
						{
							textTable.Add(stringID,stringMsgStr);
						}
						else
						{
							Debug.LogWarning("DUPLICATE KEY "+stringID+". IGNORING SECOND VALUE");
						}
						
						stringMsgStr = null;
						stringID = null;
					}
				}
			}
			// The last entry is stored even when no line follows its msgstr.
			if(!multiligne && stringID != null && stringMsgStr != null && textTable.Contains(stringID) == false)
				textTable.Add(stringID,stringMsgStr);
			sr.Close();
		}

		/// /** <summary>
		/// Method : string GetText(string key)
		/// Description : Recupere la valeur traduite correspondante a la cle.
		/// Returns : La traduction
		 //// /// Parameters : string key : la cle de msgid pointe dans le fichier de langue.
	    //// /** <summary>
		public static string GetText(string key)
		{
			if (key != null) {
				// Real newlines in the key become a literal \n to match keys as written in the
				// files; found values get real newlines back.
				key = key.Replace("\n","\\n");
			}
			GetInstance();
			if (key != null && textTable != null) {
				if (textTable.ContainsKey(key)){
					string result = (string)textTable[key];
					// An empty translation returns the key itself; the English table is not tried
					// in that case.
					if(result.Length > 0){
						key = ""+result.Replace ("\\n","\n");
					}
				}
				else if (defaultTextTable.ContainsKey(key))
				{
					string result = (string)defaultTextTable[key];
					if(result.Length > 0){
						key = ""+result.Replace ("\\n","\n");
					}
				}
			}
			
			// An unknown key comes back as the key (with newlines escaped); a null key returns
			// null.
			return key;
		}
		
	}
}
