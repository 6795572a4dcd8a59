/*
 * While the player is more than 2 units above the camera's y, each frame adds an impulse of 1 to
 * the right and caps horizontal speed at 10, leaving vertical speed unchanged.
 */
using UnityEngine;

public class PlayerAI : MonoBehaviour {

	public PlayerAI(){
		
	}
	
	void Start () {
	
	}
	public void Init(){}
	
	// Update is called once per frame
	void Update () {
	
		float ecart = CameraGoDown.instance.transform.position.y  - transform.position.y ;
		
		if(ecart < -2){
			
			float coefTroplent = 1f; 
			float coefTroprapide = 10f;
			
			rigidbody2D.AddForce( Vector2.right * coefTroplent ,  ForceMode2D.Impulse );
			
			if( Mathf.Abs( rigidbody2D.velocity.x ) > coefTroprapide  ){
				rigidbody2D.velocity = new Vector2( Mathf.Sign( rigidbody2D.velocity.x ) * coefTroprapide ,  rigidbody2D.velocity.y )  ;
			}
		}
	}
}
