using UnityEngine;

/// <summary>
/// The main camera going down: each frame unless STOP, at a speed from cameraSpeedMin to cameraSpeedMax
/// along the difficulty curve, or cameraSpeedMenu in the menu. speed is its y velocity, negative.
/// </summary>
public class CameraGoDown : MonoBehaviour
{
	public static CameraGoDown instance;
	public bool STOP;
	public float speed;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if(STOP) return;
		GameManager gm = GameManager.instance;
		speed = -(VarsManager.Instance.inMenu ? gm.cameraSpeedMenu : Mathf.Lerp(gm.cameraSpeedMin, gm.cameraSpeedMax, gm.getPercentTime()));
		transform.position += new Vector3(0, speed * Time.deltaTime, 0);
	}
}
