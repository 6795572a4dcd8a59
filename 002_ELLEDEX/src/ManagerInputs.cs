using UnityEngine;

/// <summary>
/// The player's steering, -1 (left) to 1 (right): the side of the screen touched, or the gyro's tilt when
/// VarsManager.useGyro.
/// </summary>
public class ManagerInputs : MonoBehaviour
{
	public static ManagerInputs instance;
	public float inputToPlayer;
	bool waitRelease;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if(VarsManager.Instance.useGyro) {
			inputToPlayer = Input.gyro.gravity.x;
			return;
		}
		if(Input.touchCount == 0) waitRelease = false;
		inputToPlayer = waitRelease || Input.touchCount == 0 ? 0 : (Input.GetTouch(Input.touchCount - 1).position.x < Screen.width * 0.5f ? -1 : 1);
	}

	/// <summary>Touches held now (on a button that resumed the game) steer nothing until released.</summary>
	public void resetTouch()
	{
		inputToPlayer = 0;
		waitRelease = true;
	}
}
