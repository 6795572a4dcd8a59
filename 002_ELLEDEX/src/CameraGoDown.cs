using UnityEngine;

/// <summary>
/// The main camera going down: each frame unless STOP or paused, at a speed from cameraSpeedMin to
/// cameraSpeedMax along the difficulty curve, or cameraSpeedMenu in the menu. speed is its y velocity,
/// negative. The lowest bubble is never more than PLAYERCAMERAMINYDIFF below it.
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
		if(gm.PAUSED) return;
		speed = -(VarsManager.Instance.inMenu ? gm.cameraSpeedMenu : Mathf.Lerp(gm.cameraSpeedMin, gm.cameraSpeedMax, gm.getPercentTime()));
		transform.position += new Vector3(0, speed * Time.deltaTime, 0);
		if(gm.player != null && gm.player.position.y < transform.position.y - gm.PLAYERCAMERAMINYDIFF) {
			transform.position = new Vector3(transform.position.x, gm.player.position.y + gm.PLAYERCAMERAMINYDIFF, transform.position.z);
		}
	}
}
