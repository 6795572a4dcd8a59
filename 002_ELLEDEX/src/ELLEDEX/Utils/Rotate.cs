/*
 * Spins the object about axe at speed·π degrees per second, after delay seconds of Timer time,
 * while rotate is set and Timer is unpaused.
 */
using UnityEngine;

namespace ELLEDEX.Utils
{
public class Rotate : MonoBehaviour {

	public Vector3 axe;
	public float speed;
	
	public float delay;
	private float timeStart;
	
	public bool rotate;
	
	private float speedRotateUp = Mathf.PI;
	// Use this for initialization
	void Start () {
		timeStart = Timer.getTime();
	}
	
	void LateUpdate () {
		if(Timer.getTime() - timeStart < delay)
			return;
		
		if(Timer.paused)
			return;
			
		if(rotate == true)
			transform.Rotate(axe, speedRotateUp * Time.deltaTime* speed);
	}
}
}
