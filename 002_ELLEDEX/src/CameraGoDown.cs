using UnityEngine;

public class CameraGoDown : MonoBehaviour
{
	public static CameraGoDown instance;
	public bool STOP;
	public float speed;
}
