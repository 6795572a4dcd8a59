using UnityEngine;
using ELLEDEX.Utils; 

namespace ELLEDEX.Utils
{
/// <summary>
/// Global settings kept across scenes; the values are stored through SecurePrefs.
/// </summary>
public class Preferences : MonoBehaviour
{
	public int FPS_IOS; // targetFrameRate for ios
	public int FPS_ANDROID;
	public int FPS_EDITOR;
	public bool CAP_FPS = false;

	public static Preferences instance = null;
	
	public static Preferences Instance {
		get {
			return instance;		
		}
	}
	
	private bool firstTimeUpdate = true;

	public Reactive_bool Music;
	public Reactive_bool Sound;
	public Reactive_bool DEBUG;
	public Reactive_int NbOpenGames;

	public static bool fromMenu;
	void Awake ()
	{
		// This runs before the duplicate check, so a duplicate still sets the frame rate.
		if (CAP_FPS) {
			SetFramerate (FPS_ANDROID, FPS_IOS, FPS_EDITOR);
		}

		if (instance != null && instance != this) {
			Destroy (this);
			Destroy (gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad (this);

		Music = Reactive_bool.Persistent ("music", true);
		Sound = Reactive_bool.Persistent ("sound", true);
		DEBUG = Reactive_bool.Persistent ("DEBUG", true);
		NbOpenGames = Reactive_int.Persistent ("nb_open_games", 0);

		// Counts launches: each new instance adds 1 and stores it, so a value of 1 means the first
		// launch.
		NbOpenGames.Value++;

		if(NbOpenGames.Value == 1)
		{
			// first time user opens the game here
			resetAllDatas ();
		}
	}

	// Use this for initialization
	void Start ()
	{
	
	}

	public void resetAllDatas ()
	{
		
	}
	// Update is called once per frame
	void Update ()
	{
		if (firstTimeUpdate) {
			firstTimeUpdate = false;
		}
	}
	
	public void SetFramerate (int android, int ios, int editor)
	{
#if UNITY_EDITOR
		Application.targetFrameRate = editor;
#elif UNITY_IPHONE
		Application.targetFrameRate = ios;
#else
		Application.targetFrameRate = android;
#endif
	}
	
	

}
}
