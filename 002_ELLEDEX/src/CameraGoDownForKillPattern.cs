using UnityEngine;

public class CameraGoDownForKillPattern : MonoBehaviour
{
	public static CameraGoDownForKillPattern instance;
}
