using UnityEngine;

/// <summary>Keeps CameraGoDown's height in the physics step, where GameManager holds the diving bubbles.</summary>
public class CameraGoDownForKillPattern : MonoBehaviour
{
	public static CameraGoDownForKillPattern instance;

	void Awake()
	{
		instance = this;
	}

	void FixedUpdate()
	{
		transform.position = new Vector3(transform.position.x, CameraGoDown.instance.transform.position.y, transform.position.z);
	}
}
