using UnityEngine;
using System.Collections.Generic;
using System;
using ELLEDEX.AndroidPlugin;
using ELLEDEX.Managers;
using ELLEDEX;

public class VarsManager : MonoBehaviour
{
	
	public bool RESETPLAYERPREFS;
	public bool useFacebook;
	public bool NOFACEBOOK;
	public List<string> skins;
	public bool useGyro;
	public float CURRENT_LEVEL_TIME=99f;
	public bool useLevelEditor=true;
	public static bool FIRSTTIME = false;
	public static bool FIRSTREWARD = false;
	public int PACKS;
	private int HIGHSCORE;
	public bool DEBUGLEVELS = false;
	
	public int CURRENT_PACK=0;
	public int CURRENT_LEVEL;
	
	
	private static VarsManager _instance;
	public static VarsManager Instance {
		get {
			return _instance;
		}
	}
	
	//section game
	public bool fromHome = false;
	public bool fromCharacterSelection = false;
	public bool fromGame = false;
	
	
	public bool inMenu;
	public bool inGame = false;
	

	
	//SOUND
	private bool music;
	private bool sound;
	public bool SOUND;
	public bool MUSIC;
	
	public bool testDirectlyOnDevice=false;	
	
	[HideInInspector]
	public bool debugLevel;
	
	public static bool RESTORINGPURCHASE = false;
	
	public void Update(){
		if(RESETPLAYERPREFS)
		{
			PlayerPrefs.DeleteAll();
			RESETPLAYERPREFS=false;
		}
	}
	
	private void Awake(){
		if(_instance != null && _instance != this)
		{
			Destroy(this);
			Destroy(gameObject);
		}
		else
		{
			_instance = this;
			DontDestroyOnLoad(Instance);
			
			initKeysHash();
			
			
			VarsManager.FIRSTTIME = SecurePrefs.GetInt("FIRSTTIME",1)==1;
			
			VarsManager.FIRSTREWARD = SecurePrefs.GetInt("FIRSTREWARD",1)==1;
			
			
		}
	}
	

	#region first reward
	public bool firstReward(){
		return VarsManager.FIRSTREWARD;
	}
	public void noMoreFirstReward(){
		VarsManager.FIRSTREWARD = false;
		SecurePrefs.SetInt("FIRSTREWARD",0);
	}
	#endregion


	#region coins
	public int getCoins(){
		if(DEBUGLEVELS)
		{
			return 99999;
		}
		return SecurePrefs.GetInt("coins",0);
	}
	public void setCoins(int coins){
		SecurePrefs.SetInt("coins",coins);
	}
	#endregion

	private float lastRT = 0; //refreshTime
	// Use this for initialization
	private void Start()
	{
		
		MUSIC = SecurePrefs.GetInt("setttingmusic",1)==1;
		SOUND = SecurePrefs.GetInt("setttingsound",1)==1;
		PUBREMOVEDBYAD = SecurePrefs.GetInt("PUBREMOVEDBYAD",0)==1;
		
		useGyro = SecurePrefs.GetInt("useGyro",0)==1;
		HIGHSCORE = SecurePrefs.GetInt("HIGHSCORE",0);
		
		Track("menus/launchgame");
		
	}
	
	public bool setHighScore(int score)
	{
		if(score > HIGHSCORE){
			HIGHSCORE = score;
			SecurePrefs.SetInt("HIGHSCORE",HIGHSCORE);
			return true;
		}
		return false;
	}
	
	public int getHighScore()
	{
		return HIGHSCORE;
	}
	
	public void controlsGyro(bool gyro)
	{
		useGyro=gyro;
		SecurePrefs.SetInt("useGyro",(useGyro?1:0));
		Input.gyro.enabled = gyro;
	}
	public bool controlsGyro()
	{
		return useGyro;
	}
	
	#region SOUND
	public bool getMusic()
	{
		return MUSIC;
	}
	
	public void setMusic(bool music)
	{
		SecurePrefs.SetInt("setttingmusic",(music?1:0));
		MUSIC = music;
	}
	
	public bool getSound()
	{
		return SOUND;
	}
	
	public void setSound(bool sound)
	{
		SecurePrefs.SetInt("setttingsound",(sound?1:0));
		SOUND = sound;
	}
	#endregion

	public string getSelectedSkin()
	{
		if(SecurePrefs.GetString("selectedSkin","none").Equals(string.Empty))
		{
			return "none";
		}
		return SecurePrefs.GetString("selectedSkin","none");
	}

	#region inapp
	
	private int[] keysHash;
	public void initKeysHash()
	{
		keysHash = new int[10];
		for(int a=0; a<10; a++)
		{
			keysHash[a] = SecurePrefs.GetInt("keysHash"+a,0);
		}
	}
	
	public bool bitNumber(int datas,int number)
	{
		return ((datas >> number)%2 == 1);
	}
	
	public int addInt(int number)
	{
		return (int)Mathf.Pow(2,number);
	}
	
	public void setInApp(string id,bool purchased)
	{
		SecurePrefs.SetInt(id,(purchased?1:0));
	}
	
	public bool getInApp(string id)
	{
		if(SecurePrefs.GetInt(id)==1)
		{
			return true;
		}
		return false;
	}
	#endregion
	
	#region PUB
	public bool PUBREMOVEDBYAD = false;
	public int idLastPub=0;
	
	public bool showingPub = false;
	
	public void showPub()
	{
		if(PUBREMOVEDBYAD)
		{
			return; 
		}
		#if UNITY_ANDROID && !UNITY_EDITOR
		PluginScriptBase.Instance.showPub();
		#endif
		showingPub = true;
	}
	
	public void hidePub()
	{
		if(PUBREMOVEDBYAD)
		{
			return; 
		}
		#if UNITY_ANDROID && !UNITY_EDITOR
		PluginScriptBase.Instance.hidePub();
		#endif
		showingPub = false;
	}
	
	public void changeDefaultPub(int idPub)
	{
		if(PUBREMOVEDBYAD)
		{
			return; 
		}
		#if UNITY_ANDROID && !UNITY_EDITOR
		PluginScriptBase.Instance.hidePub();
		PluginScriptBase.Instance.changeDefaultPub(idPub);
		#endif
		idLastPub=idPub;
	}
	public void inAppSoRemoveAds(bool rem)
	{
		if(rem)
		{
			#if UNITY_ANDROID && !UNITY_EDITOR
			PluginScriptBase.Instance.hidePub();
			#endif
			PUBREMOVEDBYAD = true;
			SecurePrefs.SetInt("PUBREMOVEDBYAD",1);
		}
		else
		{
			PUBREMOVEDBYAD = false;
			SecurePrefs.SetInt("PUBREMOVEDBYAD",0);
		}
	}
	#endregion
	
	public void loadLevel(string scene)
	{
		VarsManager.Instance.inMenu = !(scene.Equals("Game"));
		GameManager.instance.destroyEverything();
		Application.LoadLevel(scene);
		if(scene.Equals("Game"))
		{
			
			VarsManager.Instance.changeDefaultPub(0);
			VarsManager.Instance.showPub();
			noDimScreen(VarsManager.Instance.useGyro);
		}
		else
		{
			noDimScreen(false);
		}
	}
	
	#region GLOBALS
	public static void Track(String page) 
	{
		//Code Android
		PluginScriptBase.Instance.track(page);
	}
	
	
	public static bool isAmazon() {
		//Code Android
		return Core.IsAmazon();
	}
	
	public void noDimScreen(bool gyro) 
	{
		Screen.sleepTimeout = gyro ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
	}
	#endregion

	public void newsLetter()
	{
		Application.OpenURL("http://m.gamestudio.example/redir.aspx?quid=nl&os=Android&source=BubbleBlastFallDown");
	}
	
	public void removeAdsWhenFacebookUI(bool remove){
		if(remove){
			if(showingPub){
				hidePub();
				showingPub = true;
			}
		}else{
			if(showingPub){
				showPub();
			}
		}
	}

	public AnimationCurve animationCurveReference;
}
