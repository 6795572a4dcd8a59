using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{
	public static float lastSoundHitFloor;
	public PlayerHealth playerHealth;
	public bool activated;
	public bool bomb;

	public IEnumerator doRespawn(float duration) { yield break; }
	public void goSuperMan(bool on) { }
	public void pausePhysic(bool pause, bool dropVelocity) { }
	public void setActivated(bool value) { activated = value; }
	public void setDeActivatedDelayed() { }
}
