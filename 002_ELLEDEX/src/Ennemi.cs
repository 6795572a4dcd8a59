/*
 * An enemy whose only behaviour is fadeOut: it shrinks almost to zero over 0.25 s of Timer time,
 * then restores scale 1 and returns itself through Spawner.Destroy.
 */
using UnityEngine;
using ELLEDEX.Utils;
using System.Collections;

public class Ennemi : MonoBehaviour {
	
	public Ennemi(){
		
	}
	
	public void Init(){}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void fadeOut(){
		StartCoroutine(fadeOutCo());
	}
	IEnumerator fadeOutCo(){
		float startTime = Timer.getTime();
		float duration = 0.25f;
		while(Timer.getTime()-startTime<duration){
			if(Timer.paused)
				yield return null;
			
			float f = 1f-(Timer.getTime()-startTime)/duration;
			if(f<=0)
				f=0.0001f;
			transform.localScale = new Vector3(f,f,f);
			yield return null;
		}
		transform.localScale = new Vector3(1f,1f,1f);
		
		Spawner.Destroy(gameObject);
	}
}
