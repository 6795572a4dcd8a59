/*
 * Drives an intro screen that loads scene index 2 in the background while it fetches a list of
 * apps from the server and shows them as scrolling buttons. Start begins the held scene load and
 * the list request together. The reply, or a cached copy written in the last 15 minutes, is parsed
 * into apiPreHome by loadJsonInApiObj. jsonReady then builds one button per item, and each button
 * gets its icon through IntroScreenImageCacheManager. The scene only activates when loadNextScene
 * runs, from the Escape key or a play button, and that call needs loadCoroutine to have set async
 * first.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Nix.Maths;
using Nix.Text;
using Nix.Text.Json;


public class DrarevioIntroScreen : MonoBehaviour
{

	//Implementing Singleton
    static DrarevioIntroScreen instance = null;
	/// <summary>
	/// Null until Awake runs; getAppPackageName reads PackageName through this property, so it
	/// needs the singleton to be set.
	/// </summary>
	public static DrarevioIntroScreen Instance
	{
		get { return instance; }
	}
	
	[System.Serializable]
	public class preHome
	{
		[System.Serializable]
		public class preHomeItem
		{
			public string appid = "0";
			public string name = string.Empty;
			public string pname = string.Empty;
			public string url = string.Empty;
			public string iconurl = string.Empty;
		}
		/// <summary>
		/// Items are only ever appended, by loadJsonInApiObj, and jsonReady reads all of them;
		/// nothing in this class clears the list.
		/// </summary>
		public List<preHomeItem> items = new List<preHomeItem>();
	
	}
	
	[SerializeField]
	public preHome apiPreHome = new preHome();
	
	
	public GameObject prefabButtonForList;
	public UIWrapContent wrapContent;
	public UIScrollView uiScrollView;
	
	//- url de l api
	public static string apiUrl = "http://api.gamestudio.example/api/mmusiaph.ashx";
	/// <summary>
	/// Sent as the "pn" field of every request. Start only logs an error for "0", "NOTSET" or
	/// empty, while getAppPackageName throws on null or empty.
	/// </summary>
	public string PackageName;
	
	//- Variables de l'interface graphique
	public UISlider uiSlider;
	public UILabel labelProgress;
	
	
	/// <summary>
	/// Set by preHomeClick; loadNextScene uses it to choose which tracking path to report.
	/// </summary>
	private bool clickedGameItem = false;
	
	/// <summary>
	/// Failed list requests retried so far; WaitForRequest stops retrying once it is past 2.
	/// </summary>
	private int trycount = 0;
	
	void Awake()
	{
		
		
        // A second copy destroys itself, so Instance keeps pointing at the first one loaded.
        if (instance != null && instance != this)
        {
            Destroy(this);
			Destroy(this.gameObject);
			Debug.Log("Destroy MainManager instance !");
            return;
        }
			
        instance = this;
		
	}
	
	private bool jsonIsLoaded = false;
	
	AsyncOperation async;
	private bool AsyncSceneReady = false;
	
	void Start()
	{
		if(PackageName == "0" || PackageName == "NOTSET" || PackageName == string.Empty)
		{
			Debug.LogError("PACKAGENAME NOT SET IN INTROSCREEN !!!");
		}
		StartZALRIVIA();
		
		// The scene load and the list request run side by side; neither waits for the other.
		StartCoroutine (loadCoroutine());
		
		ELLEDEX.PluginScriptBase.Instance.track("IntroScreen/");
	}
	
	public void loadNextScene()
	{
		
		// Lets the held scene finish loading and switch in. This throws if it runs before
		// loadCoroutine has assigned async.
		async.allowSceneActivation = true;
		
		if (clickedGameItem)
		{
			ELLEDEX.PluginScriptBase.Instance.track("IntroScreen/PlayButton/ClickedItem");
		}
		else
		{
			ELLEDEX.PluginScriptBase.Instance.track("IntroScreen/PlayButton/NOTClickedItem");
		}
		
	}
	
	
	public void StartZALRIVIA()
	{
		
        loadUrlParam();
		
	}
	
	public void loadUrlParam()
	{
		
	    WWWForm form = new WWWForm();
		form.AddField("di", SystemInfo.deviceUniqueIdentifier);
		// Only a French system language sends "fr"; every other language sends "en".
		form.AddField("lng", (SystemLanguage.French.Equals(Application.systemLanguage) ? "fr" : "en"));
		form.AddField("pn", getAppPackageName());
		form.AddField("os", getPlatformString());
		
		Hashtable headers = new Hashtable();
		
		Debug.Log("loading url : " + apiUrl);
		
		headers.Add("Accept-Encoding", "gzip");
		
		
		WWW www = new WWW(apiUrl, form.data, headers);
		
		StartCoroutine(WaitForRequest(www));

		
	}
	
	private IEnumerator WaitForRequest(WWW www)
	{
		// A cache file that is less than 15 minutes old and parses with OK "1" is used, and the
		// request is not waited on. For example, a file written at 10:00 is used until 10:15.
		if(File.Exists(Application.persistentDataPath + "/mmusiaprehomejsoncache"))
		{
			
			if(File.GetLastWriteTime(Application.persistentDataPath + "/mmusiaprehomejsoncache").AddMinutes(15) > DateTime.Now)
			{
				
				Debug.Log("Recup du json dans le cache !");
				
				Debug.Log(File.GetLastWriteTime(Application.persistentDataPath + "/mmusiaprehomejsoncache"));
				Debug.Log(File.GetLastWriteTime(Application.persistentDataPath + "/mmusiaprehomejsoncache").AddMinutes(15));
				Debug.Log(DateTime.Now);
				
				if(loadJsonInApiObj(WorkAround.IO.File.ReadAllText(Application.persistentDataPath + "/mmusiaprehomejsoncache")))
				{
					jsonReady();
					yield break;
				}
			}
		}
		
		yield return www;
		if (string.IsNullOrEmpty(www.error) && www.isDone)
		{
			
			string result = null;
			
			// The body is gunzipped only when the response header says gzip. Otherwise, or when
			// that header is absent, the plain text is used.
			if(www.responseHeaders.ContainsKey("CONTENT-ENCODING"))
			{
			
				string encoding = www.responseHeaders["CONTENT-ENCODING"];
				if (encoding.Contains("gzip"))
				{
					Debug.Log(www.text);
					result = Ionic.Zlib.GZipStream.UncompressString(www.bytes);
				}
			}
			
			if(result == null)
			{
				result = www.text;
			}
			
			Debug.Log(result);
			
			// Only a reply whose list is OK is kept for the next 15 minutes.
			if(loadJsonInApiObj(result))
			{
				if(File.Exists(Application.persistentDataPath + "/mmusiaprehomejsoncache"))
					File.Delete(Application.persistentDataPath + "/mmusiaprehomejsoncache");
				WorkAround.IO.File.WriteAllText(Application.persistentDataPath + "/mmusiaprehomejsoncache", result);
			}
			
			
			
			// This runs even when parsing failed, so the list shows whatever items are already
			// held, possibly none.
			jsonReady();
			
		}
		else
		{
			Debug.LogError(www.error);
			
			// trycount goes 0, 1, 2, which gives three retries 0.5 s apart. Each retry starts a
			// new request and a new coroutine. The failure after that falls back to the cache
			// file.
			if(trycount <= 2)
			{
				trycount += 1;
				yield return new WaitForSeconds(0.5f);
				loadUrlParam();
			}
			else
			{
				
				
				// On this final fallback the cache is used whatever its age. With no file at all,
				// no buttons are built and jsonIsLoaded stays false.
				if(File.Exists(Application.persistentDataPath + "/mmusiaprehomejsoncache"))
				{
				
					string result = null;
					
					
					result = WorkAround.IO.File.ReadAllText(Application.persistentDataPath + "/mmusiaprehomejsoncache");
					
					if(result == null)
					{
						result = www.text;
					}
					
					
					
					loadJsonInApiObj(result);
					
					jsonReady();
				
				}
			}
		}
		
		
	}
	
	/// <summary>True when the text is the server's JSON with OK "1".</summary>
	public bool loadJsonInApiObj(string str)
	{
		
		// Text that is not a JSON object gives null here, so ok ends up false.
		Dictionary<string, object> dobjJson = Nix.Text.Json.DrarevioJson.Deserialize(str) as Dictionary<string, object>;

		
		// Items are added only when OK is "1", and are appended, so a second call adds to the
		// existing list. Text that is not such JSON adds nothing.
		bool ok = dobjJson != null && dobjJson.ContainsKey("OK") && dobjJson["OK"].ToString() == "1";
		if(ok)
		{
			Debug.Log("OK");
			
			Debug.Log(((List<System.Object>)dobjJson["items"]).Count);
			
			List<System.Object> dItems = ((List<System.Object>)dobjJson["items"]);
			// Each entry must be an object holding all five keys; the dictionary indexer throws on
			// any missing key.
			foreach(Dictionary<string, object> appitem in dItems)
			{
				
				
				preHome.preHomeItem ns = new preHome.preHomeItem();
				
				
				ns.appid = appitem["appid"].ToString();
				ns.name = appitem["name"].ToString();
				ns.pname = appitem["pname"].ToString();
				ns.url = appitem["url"].ToString();
				ns.iconurl = appitem["iconurl"].ToString();
				
				apiPreHome.items.Add(ns);
				
			}
			
		}
		
		return ok;
	}
	
	
	public string getPlatformString()
	{
		
		// The platform sent to the server is fixed, whatever the device.
		return "android";
		
	}
	
	public string getAppPackageName()
	{
		
		if(string.IsNullOrEmpty(Instance.PackageName))
		{
			throw new UnityException("NO PACKAGENAME SET IN ZALRIVIA PREHOME UNITY MANAGER !!!");
		}
		else
		{
			return Instance.PackageName;
		}
		
	}
	
	void Update()
	{
		
		if(jsonIsLoaded)
		{
			// Once the list is built, the view drifts left at 10 units per second.
			uiScrollView.MoveRelative(new Vector3(-10 * Time.deltaTime, 0, 0));
		}
		
		
		// Escape does the same as a play button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			loadNextScene();
		}
		
		
	}
	
	/// <summary>
	/// Reports the click to the same API with action "cph" and the item's pname as "pn2". The reply
	/// is only logged.
	/// </summary>
	public void preHomeClick(preHome.preHomeItem ns)
	{
		
		clickedGameItem = true;
		
		WWWForm form = new WWWForm();
		form.AddField("di", SystemInfo.deviceUniqueIdentifier);
		form.AddField("a", "cph");
		form.AddField("lng", (SystemLanguage.French.Equals(Application.systemLanguage) ? "fr" : "en"));
		form.AddField("pn", getAppPackageName());
		form.AddField("pn2", ns.pname);
		form.AddField("os", getPlatformString());
		
		Hashtable headers = new Hashtable();
		headers.Add("Accept-Encoding", "gzip, deflate");
		
		WWW www = new WWW(DrarevioIntroScreen.apiUrl, form.data, headers);
		StartCoroutine(ignoreResponse(www));
		ELLEDEX.PluginScriptBase.Instance.track("IntroScreen/Click/" + ns.pname);
		
		
	}
	
	private IEnumerator ignoreResponse(WWW www)
	{
		yield return www;
		yield return www;
		if (string.IsNullOrEmpty(www.error) && www.isDone)
		{
			Debug.Log("Click PreHome OK !");
		}
		else
		{
			Debug.LogError("Click PreHome ERROR !!! : " + www.error);
		}
	}
	
	private void jsonReady()
	{
		
		Debug.Log("Received !");
		
		// Each new child is cleared first, so its link stays empty and its click does nothing
		// until the icon step fills it.
		for(int i = 0; i < apiPreHome.items.Count; i++)
		{
			
			GameObject obj = NGUITools.AddChild(wrapContent.gameObject, prefabButtonForList);
			
			obj.GetComponent<IntroScreenButton>().cleanImageAndLabelInList();
	
			obj.GetComponent<IntroScreenButton>().pname = apiPreHome.items[i].name;
			
			obj.GetComponent<IntroScreenButton>().itemFromApi = apiPreHome.items[i];
			
			obj.name = Nix.Text.Utils.int2String0000(i) + "button";
			

			// Icons are requested one coroutine per item.
			StartCoroutine(getAppIcon(0.01f, obj, apiPreHome.items[i].iconurl, apiPreHome.items[i].name, apiPreHome.items[i].url));
			
		}
		
		// Sorting and wrapping run once, after every child is added, so the new buttons get laid
		// out.
		wrapContent.SortAlphabetically();
		wrapContent.WrapContent();
		
		// Starts the auto-scroll in Update.
		jsonIsLoaded = true;
		
	}
	
	//
	// getAppIcon - récupère un a un les images des icones pour l'intro
	//
	private IEnumerator getAppIcon(float waitTime, GameObject go, string url, string appName, string urlMarket)
	{
		yield return new WaitForSeconds(waitTime);
		// No notify target is passed, so only the button itself gets updated.
		IntroScreenImageCacheManager.Instance.getImageCache(go.GetComponent<IntroScreenButton>(), url, null, string.Empty, appName, urlMarket);
	}
	
	private IEnumerator loadCoroutine()
	{
		
		Debug.Log("Loading starts");
		
		// While allowSceneActivation is false, Unity holds progress at 0.9 and isDone stays false,
		// so this loop keeps running until loadNextScene allows activation.
		async = Application.LoadLevelAsync(2);
		
		async.allowSceneActivation = false;
		async.priority = 0;
		while (!async.isDone)
		{
			
			Debug.Log("Loading Progress : " + async.progress);
			
			// At the held 0.9 the bar is shown full after a 3 s wait. Below that, the bar follows
			// the raw progress.
			if(async.progress == 0.9f)
			{
				
				Debug.Log("Loading done - ACTIVATE SCENE");
				AsyncSceneReady = true;
				
				yield return new WaitForSeconds(3f);
				
				uiSlider.sliderValue = 1;
				labelProgress.text = "100%";
			}
			else
			{
				uiSlider.sliderValue = async.progress;
				// The label is shown with no decimals.
				labelProgress.text = String.Format( "{0:0}", Nix.Maths.Utils.getPercent(1, async.progress, 0)) + "%";
			}
			
			
			
			yield return 0;
		}
		
	}
	
}
