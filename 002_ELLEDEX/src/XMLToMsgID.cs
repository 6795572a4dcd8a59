using UnityEngine;
using System.Collections.Generic;

using System.Xml;
using System.IO;

/// <summary>
/// Converts each listed language's XML string resource into a msgid/msgstr text file under
/// Assets/Resources/Languages/NEW, one file per language.
/// </summary>
public class XMLToMsgID : MonoBehaviour {
	
	
	public List<string> liste;
	
	// Use this for initialization
	void Start () {
		
		foreach(string l in liste)
		{
			translate(l);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	
	void translate(string lang)
	{
		Debug.Log("tring to translate lang :"+lang);
		TextAsset txt = (TextAsset)Resources.Load("Languages/XML/values-"+lang+"/string-en");
		
		
		XmlDocument xmlRechDoc = new XmlDocument();
		xmlRechDoc.XmlResolver = null;
		xmlRechDoc.LoadXml(txt.text);
		XmlElement root = xmlRechDoc.DocumentElement;
		
		string path = "Assets/Resources/Languages/NEW/string-"+lang+".txt";
		
		using (StreamWriter writer = File.CreateText(path))
		{
			// Elements only: a comment between the strings has no name to write.
			foreach (XmlNode nl in root.SelectNodes("*"))
			{
				Debug.Log(nl.Attributes.GetNamedItem("name").Value);
				Debug.Log(nl.ChildNodes[0].Value);
				writer.WriteLine("msgid \""+nl.Attributes.GetNamedItem("name").Value+"\"");
				writer.WriteLine("msgstr \""+nl.ChildNodes[0].Value+"\"");
				// The blank line ends the entry.
				writer.WriteLine(string.Empty);
				
			}
		}
	}
}
