/*
 * Returns its object to Spawner once timeTillDestroy seconds of Timer time have passed since each
 * enable, so reuse restarts the count.
 */
using UnityEngine;
using ELLEDEX.Utils;

public class ReturnToSpawnerAfter : MonoBehaviour {
	
	public float timeTillDestroy;
	float timeStart;
	
	void Start () {
	
	}
	
	void OnEnable(){
		timeStart = Timer.getTime();
	}
	
	void Update () {
		if(Timer.getTime()-timeStart>timeTillDestroy){
			Spawner.Destroy(gameObject);
		}
	}
}
