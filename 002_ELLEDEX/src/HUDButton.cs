/*
 * Turns mouse and touch input into NGUI press and release events by hit-testing a box around the
 * button's screen position. Each frame Update sizes the box from the sprite, scale and pixel
 * adjustment and tests every pointer. It fires onPress on every frame while pressed and onRelease
 * once when pressing stops.
 */
using UnityEngine;

public class HUDButton : MonoBehaviour {
	public Camera uicam;

	public float rayon;
	public float sizeX ;
	public float sizeY ;
	
	UIEventTrigger uie;
	public UISprite uis;
	void Start(){
		uie = GetComponent<UIEventTrigger>();
		uis = GetComponent<UISprite>();
		
		// Objects named btnJump or btnAction disable this component, so they get no events from
		// it.
		if(gameObject.name.Equals("btnJump") || gameObject.name.Equals("btnAction"))
			enabled = false;
		
		pixelSizeAjustement = UIRoot.GetPixelSizeAdjustment(gameObject);
		
	}
	float pixelSizeAjustement;
	
	// NaN equals no position, so the first read works out the screen position, also at the origin.
	Vector3 cachedWorldPosition = new Vector3(float.NaN, float.NaN, float.NaN);
	Vector3 cachedScreenPosition;
	
	/// <summary>
	/// The screen position is recomputed only when the world position changes.
	/// </summary>
	Vector3 position{
		get{
			if(transform.position != cachedWorldPosition){
				cachedWorldPosition = transform.position;
				cachedScreenPosition = uicam.WorldToScreenPoint (transform.position);
			}
			return cachedScreenPosition; 
		}
	}	
	
	
	bool expressed;
	bool pressed;
	void test(Vector3 v){
		Vector3 vr = position - v ;

		// sizeX and sizeY are half-extents: a pointer 10 px from the centre hits when sizeX
		// exceeds 10.
		bool touched = Mathf.Abs( vr.x ) < sizeX  && Mathf.Abs( vr.y ) < sizeY;
		
		// OR-ing the result lets any one pointer press the button.
		pressed = pressed || touched;
	}
	
	void Update(){
		rayon = uis.localSize.x * transform.localScale.x / 2f / pixelSizeAjustement;
		// The box is 1.5 times the half-width and 3 times the half-height; rayon keeps the plain
		// half-width.
		sizeX = uis.localSize.x * transform.localScale.x / 2f / pixelSizeAjustement*1.5f;
		sizeY = uis.localSize.y * transform.localScale.y / 2f / pixelSizeAjustement*3f;
		
		
		// pressed is a field, so this holds the previous frame's state for the release check.
		bool old =pressed;
		pressed = false;
		if(Input.GetMouseButton (0)){
			test ( Input.mousePosition);
		}
		for(int a = 0 ; a < Input.touches.Length ; a++){
			test( Input.touches[a].position );
		}
		
		if(!pressed && old){
			old = false;
			EventDelegate.Execute( uie.onRelease);
		}else if(pressed){
			EventDelegate.Execute( uie.onPress);
		}
		old = pressed;
	}


}
