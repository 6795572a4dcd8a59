/*
 * Shows a frame rate on a UILabel, averaged over intervals of updateInterval seconds. The first
 * FPSDisplay to wake keeps the static instance, and any later one destroys itself and its
 * GameObject.
 */
using UnityEngine;

using ELLEDEX.Utils;

namespace ELLEDEX.Utils
{
public class FPSDisplay : MonoBehaviour
{
	public UILabel fpsLabel;
	public float updateInterval = 0.5f;
	
	private float accum;
	private int frames;
	private float timeleft;
	public float timeStart;
	public float DELAY_TEST_FPS;
	
	
	public bool drawFPSWidget;
	public bool changeQuality;
	private static FPSDisplay _instance;
	public static FPSDisplay instance {
		get {
			return _instance;
		}
	}


	void Awake ()
	{
		if (_instance != null && _instance != this) {
			Destroy (this);
			Destroy (gameObject);
			return;
		} else {
			_instance = this;  
		}  
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	private bool started;
	private int framesUnder;
	
	private bool testEnded;

	void Update ()
	{
		if (started == false) {
			timeStart = Time.time;
			timeleft = updateInterval;
			started = true;
		}
		
		timeleft -= Time.deltaTime;
		// Adds this frame's rate scaled by timeScale, and dividing by the frame count gives the
		// mean, for example 30 frames of 1/60 s each average 60.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if (timeleft <= 0.0f) {
			float fps = accum / frames;
			fpsLabel.text = fps.ToString ();
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
	
	private string format;
}
}
