/*
 * Checks TextManager's choice of language from Application.systemLanguage, lookups and their
 * fallbacks, and its msgid/msgstr parser. It also checks how the game over caption's font follows
 * the language, and the XMLToMsgID converter. Resource files are written to a temporary folder
 * assigned to Resources.folder.
 */
using System;
using System.IO;
using ELLEDEX.Managers;
using ELLEDEX.Utils.Label;
using UnityEngine;
using Xunit;

// Launch.Fresh() destroys every object, so TextManager's instance reads as null and the next call
// picks the language and loads the tables again. Its English fallback table is only ever added to,
// so the files written here use keys of their own.
public class TranslationTests
{
	static void Fresh(SystemLanguage l) { Launch.Fresh(); Application.systemLanguage = l; }

	/// <summary>
	/// Arguments come in pairs of relative path and content; an odd count makes files[i + 1] throw.
	/// The GUID gives every call a folder of its own.
	/// </summary>
	static string TempResources(params string[] files)
	{
		string dir = Path.Combine(Path.GetTempPath(), "elledex-res-" + Guid.NewGuid().ToString("N"));
		for (int i = 0; i < files.Length; i += 2)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, files[i])));
			File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1]);
		}
		return dir;
	}

	[Fact]
	public void FrenchSystemGetsTheShippedFrenchTexts()
	{
		Fresh(SystemLanguage.French);
		Assert.Equal("fr", TextManager.GetLang());
		Assert.Equal("Points", TextManager.GetText("res_score"));
		Assert.Contains("%1s", TextManager.GetText("res_ask4rate"));
	}

	[Fact]
	public void MissingKeysFallBackAndTheParserJoinsLinesKeepsFirstDuplicateAndReadsTheLastEntry()
	{
		Fresh(SystemLanguage.French);
		Resources.folder = TempResources(
			"Languages/string-en.txt", "msgid \"t_only_en\"\nmsgstr \"English only\"\n\n",
			"Languages/string-fr.txt", "msgid \"t_multi\"\nmsgstr \"une ligne\n et la suite\"\n\n" +
			"msgid \"t_dup\"\nmsgstr \"premier\"\n\nmsgid \"t_dup\"\nmsgstr \"second\"\n\n" +
			"msgid \"t_last\"\nmsgstr \"dernier\"\n");
		// A key found only in English falls back to it, and an unknown key comes back as itself. A
		// line continued inside msgstr is joined, the first of two duplicates is kept, and the
		// last entry is read even with no blank line after it.
		Assert.Equal("English only", TextManager.GetText("t_only_en"));
		Assert.Equal("no such key", TextManager.GetText("no such key"));
		Assert.Equal("une ligne et la suite", TextManager.GetText("t_multi"));
		Assert.Equal("premier", TextManager.GetText("t_dup"));
		Assert.Equal("dernier", TextManager.GetText("t_last"));
	}

	/// <summary>The game scene under that language, ended with no coins: its final game over shows.</summary>
	static UILabel GameOverCaption(SystemLanguage l)
	{
		Fresh(l);
		Engine.LoadScene(Scenes.Game);
		Engine.Frame();
		// With no money, losing the only bubble shows the final game over. The extra frame lets
		// the caption take its translated text and font.
		GameManager.instance.money = 0;
		GameManager.instance.destroyAPlayer(GameManager.instance.players[0].gameObject, true, false);
		Engine.Frame();
		return UIRootGameOverManager.Instance.finalGameOver.transform.Find("caption").GetComponent<UILabel>();
	}

	[Fact]
	public void FinalGameOverCaptionReadsFrench()
	{
		Assert.Equal("Points", GameOverCaption(SystemLanguage.French).text);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void SceneFontsFollowTheLanguageOrTheFallback()
	{
		// Under Japanese the caption uses its FontJap at scale 0.8, and the first replacement, for
		// "ja", is used. Under German the caption has no true type font, and the last replacement
		// in the list is used as the fallback.
		UILabel caption = GameOverCaption(SystemLanguage.Japanese);
		LoadingFontsScript fonts = UnityEngine.Object.FindObjectOfType<LoadingFontsScript>();
		Assert.Same(caption.GetComponent<UILabelTranslator>().FontJap, caption.trueTypeFont);
		Assert.Equal(new Vector3(0.8f, 0.8f, 1f), caption.transform.localScale);
		Assert.Same(fonts.listFontReplacement[0].listFont[0], fonts.listFontRef[0].replacement);
		Assert.Equal("ja", fonts.listFontReplacement[0].lng);

		caption = GameOverCaption(SystemLanguage.German);
		fonts = UnityEngine.Object.FindObjectOfType<LoadingFontsScript>();
		Assert.Null(caption.trueTypeFont);
		Assert.Same(fonts.listFontReplacement[fonts.listFontReplacement.Count - 1].listFont[0], fonts.listFontRef[0].replacement);
	}

	[Fact]
	public void XmlStringResourceBecomesALanguageFile()
	{
		Fresh(SystemLanguage.Italian);
		Resources.folder = TempResources("Languages/XML/values-it/string-en.xml",
			"<resources><string name=\"t_a\">Uno</string><!-- menu --><string name=\"t_b\">Due</string></resources>");
		// The converter writes into Assets/Resources/Languages/NEW. The result is moved into the
		// temporary resources before finally deletes Assets.
		string output = Path.GetFullPath("Assets/Resources/Languages/NEW");
		Directory.CreateDirectory(output);
		try
		{
			var go = new GameObject("converter");
			go.SetActive(false);
			// The component is added while the object is inactive, so the language list is filled
			// before it runs on activation.
			go.AddComponent<XMLToMsgID>().liste.Add("it");
			go.SetActive(true);
			Engine.Frame();
			File.Move(Path.Combine(output, "string-it.txt"), Path.Combine(Resources.folder, "Languages/string-it.txt"));
		}
		finally { Directory.Delete(Path.GetFullPath("Assets"), true); }
		Assert.Equal("Uno", TextManager.GetText("t_a"));
		Assert.Equal("Due", TextManager.GetText("t_b"));
	}
}
