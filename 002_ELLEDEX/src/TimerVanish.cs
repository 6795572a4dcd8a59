/*
 * A pooled object that shrinks to nothing and returns to Spawner. Vanish runs once until Init
 * clears got. It sets activated to false and eases the scale from the size recorded in Awake down
 * to zero over duration seconds of Timer time.
 */
using UnityEngine;
using ELLEDEX.Utils;
using System.Collections;

public class TimerVanish : MonoBehaviour {

	public bool activated;
	public bool got;
	
	public float duration;
	Vector3 baseScale;
	
	void Awake(){
		baseScale = transform.localScale;
		activated = true;
	}
			
	void Update(){
		
	}
	
	
	public void Init(){
		// Restores the scale captured in Awake, so reuse after a vanish starts at full size.
		transform.localScale = baseScale;
		activated = true;
		 got = false;
	}
	
	
	public void Vanish(){
		if(got)
			return;
		got = true;
        StartCoroutine(VanishCo());
		
    }
	
	IEnumerator VanishCo(){
		float timeStart= Timer.getTime();
		activated = false;
		
		float percent = 0f;
		while(percent<1f){
			transform.localScale  = Vector3.Lerp(baseScale, new Vector3(0,0,0), Easing.easeInCirc(percent));
			// The lerp runs before percent updates, so the final frame may stop short of zero
			// scale before release.
			percent = (Timer.getTime() - timeStart) / duration;
			yield return false;
		}
		
		Spawner.Destroy(gameObject);
	}
}
