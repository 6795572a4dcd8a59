using UnityEngine;
using System.Collections;
using ELLEDEX.Utils;

/// <summary>
/// A bubble. GameManager moves it (superman, bomb, respawn) and pauses its body; RandomLevel readies it
/// when it comes out of the pool.
/// </summary>
public class PlayerControl : MonoBehaviour
{
	public static float lastSoundHitFloor;
	public PlayerHealth playerHealth;
	public bool activated;
	public bool bomb;
	Vector2 velocityBeforePause;

	public void setActivated(bool activated)
	{
		this.activated = activated;
	}

	/// <summary>The bubble goes on falling out of sight for a moment before it goes back to the pool.</summary>
	public void setDeActivatedDelayed()
	{
		StartCoroutine(deActivatedDelayed());
	}

	IEnumerator deActivatedDelayed()
	{
		yield return new WaitForSeconds(1f);
		setActivated(false);
		Spawner.Destroy(gameObject);
	}

	/// <summary>
	/// Pausing keeps the body's velocity and holds it still; resuming gives the velocity back, or drops it
	/// when the caller sets a new one.
	/// </summary>
	public void pausePhysic(bool pause, bool dropVelocity)
	{
		if(pause) velocityBeforePause = rigidbody2D.velocity;
		rigidbody2D.isKinematic = pause;
		rigidbody2D.velocity = pause || dropVelocity ? Vector2.zero : velocityBeforePause;
	}

	/// <summary>In a superman dive GameManager holds the bubble at the camera's height, so gravity is off.</summary>
	public void goSuperMan(bool superMan)
	{
		rigidbody2D.gravityScale = superMan ? 0f : 1f;
	}

	/// <summary>Brings the bubble back to the middle of the screen at speedRespawn over duration seconds.</summary>
	public IEnumerator doRespawn(float duration)
	{
		float start = Timer.getTime();
		while(Timer.getTime() - start < duration) {
			Vector3 target = new Vector3(0, CameraGoDown.instance.transform.position.y, transform.position.z);
			transform.position = Vector3.MoveTowards(transform.position, target, GameManager.instance.speedRespawn * Time.deltaTime);
			rigidbody2D.velocity = Vector2.zero;
			yield return null;
		}
	}
}
