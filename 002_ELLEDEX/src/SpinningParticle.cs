/*
 * On each unpaused frame, spins the object about every axis whose x, y or z flag is nonzero, at
 * flag × 50 degrees per second of Timer time. It also orbits the object on a circle of the given
 * radius around its parent, tilted by angle.
 */
using UnityEngine;
using ELLEDEX.Utils;

public class SpinningParticle : MonoBehaviour {
	public float radius;
	public float speed2;
	public float angleStart;
	Quaternion q;

	Vector3 rotBase ;

	public int x, y, z;

	public Vector3 angle;

	float speed = 50f;

	void Start(){
	}
	// Update is called once per frame
	void Update () {
		if(GameManager.instance.PAUSED)
			return;
		
		
		transform.rotation = Quaternion.Euler(
			x == 0 ? rotBase.x : x *Timer.getTime() * speed,
			y == 0 ? rotBase.y : y *Timer.getTime() * speed,
			z == 0 ? rotBase.z : z *Timer.getTime() * speed
		);
		
		// The orbit phase advances speed2 radians per second of Time.time from angleStart.
		transform.localPosition = Quaternion.Euler(angle) * new Vector3(Mathf.Cos(Time.time * speed2 + angleStart) * radius, Mathf.Sin(Time.time * speed2 + angleStart) * radius, 0);
			
			
		
	}	
}
