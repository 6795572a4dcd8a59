/*
 * Init starts the attached audio and raises its volume linearly from 0 to 1 over delayFade
 * seconds, then sets full volume and removes this component, so with delayFade 2 the volume is
 * 0.25 after 0.5 seconds.
 */
using UnityEngine;

namespace ELLEDEX.Utils
{
public class SoundFadeIn : MonoBehaviour {

	private float ownTimer;
	private bool started;
	private float startTime;
	private float delayFade;
	
	void Start () {
	
	}
	
	public void Init (float delayFade) {
		audio.Play();
		startTime = Time.time;
		ownTimer = Time.time;
		this.delayFade = delayFade;
		started = true; 
	}
	
	void Update () {
		ownTimer += Time.deltaTime;
	
		if(!started)
			return;
		
		if(ownTimer - startTime < delayFade)
		{
			float factor = (ownTimer - startTime) / delayFade;
			audio.volume = factor;	
		}
		else
		{
			audio.volume = 1;
			Destroy(this);
		}
	}
}
}
