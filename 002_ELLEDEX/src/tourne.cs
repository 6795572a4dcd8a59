using UnityEngine;

/// <summary>Spins its transform around y, half a turn a second. All spinners share one
/// angle, so the coins turn together.</summary>
public class tourne : MonoBehaviour
{
	static float angle;
	static int lastFrame;

	public static void init()
	{
		angle = 0;
		lastFrame = 0;
	}

	void Update()
	{
		if(lastFrame != Time.frameCount) {
			lastFrame = Time.frameCount;
			angle += 180f * Time.deltaTime;
		}
		transform.localRotation = Quaternion.Euler(0, angle, 0);
	}
}
