using UnityEngine;
using System.Collections;
using ELLEDEX.Utils;

/// <summary>
/// A bubble. It is steered by ManagerInputs on the line it rests on, takes the coins and bonuses it touches,
/// and is lost on an enemy or off the top of the screen. GameManager moves it (superman, bomb, respawn) and
/// pauses its body; RandomLevel readies it when it comes out of the pool.
/// </summary>
public class PlayerControl : MonoBehaviour
{
	public static float lastSoundHitFloor;
	public PlayerHealth playerHealth;
	public bool activated;
	public bool bomb;
	Vector2 velocityBeforePause;
	/// <summary>The material of the line it rests on; Air when it rests on none.</summary>
	GlobalEnums.Mat mat = GlobalEnums.Mat.Air;
	/// <summary>Until then (Timer's time) a magnet draws the coins in range.</summary>
	public float magnetEnd;

	public void setActivated(bool activated)
	{
		this.activated = activated;
	}

	void FixedUpdate()
	{
		GameManager gm = GameManager.instance;
		// A dive is steered by GameManager; a bomb holds the bubble still.
		if(!activated || gm.PAUSED || bomb || gm.superMan) return;
		float input = ManagerInputs.instance.inputToPlayer;
		rigidbody2D.AddForce(new Vector2(input * gm.moveForce(mat), 0));
		Vector2 velocity = rigidbody2D.velocity;
		// In the air the factor is 0: no slowing down there.
		if(input == 0 && gm.factorReduceSpeedX(mat) != 0) velocity.x *= gm.factorReduceSpeedX(mat);
		velocity.x = Mathf.Clamp(velocity.x, -gm.maxSpeedX(mat), gm.maxSpeedX(mat));
		if(velocity.y < -gm.playerMaxSpeedY) velocity.y = -gm.playerMaxSpeedY;
		rigidbody2D.velocity = velocity;

		if(Timer.getTime() < magnetEnd) {
			foreach(Transform line in RandomLevel.instance.plateforms.transform) {
				foreach(Coin coin in line.GetComponent<Plateform>().coins.ToArray()) {
					if(Vector2.Distance(coin.transform.position, transform.position) < gm.magnetRange) {
						coin.gotoPlayer(this);
						PatternGenerator.instance.coins.Add(coin);
					}
				}
			}
		}
	}

	/// <summary>
	/// A diving bubble, whose collider is off, stops at the screen's sides as the walls would stop it.
	/// A bubble the camera leaves behind, above the top of the screen, is lost.
	/// </summary>
	void Update()
	{
		if(!activated || GameManager.instance.PAUSED) return;
		CameraGoDown cam = CameraGoDown.instance;
		if(GameManager.instance.superMan) {
			float side = cam.camera.orthographicSize * cam.camera.aspect - ((CircleCollider2D)collider2D).radius;
			float x = Mathf.Clamp(transform.position.x, cam.transform.position.x - side, cam.transform.position.x + side);
			if(x != transform.position.x) {
				transform.position = new Vector3(x, transform.position.y, transform.position.z);
				rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
			}
		}
		if(transform.position.y > cam.transform.position.y + cam.camera.orthographicSize) {
			GameManager.instance.destroyAPlayer(gameObject, true, false);
		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.GetComponent<ListSmallPlateformes>() != null) {
			mat = coll.gameObject.transform.parent.GetComponent<Plateform>().mat;
		}
	}

	void OnCollisionExit2D(Collision2D coll)
	{
		if(coll.gameObject.GetComponent<ListSmallPlateformes>() != null) mat = GlobalEnums.Mat.Air;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(!activated) return;
		Plateform line = other.transform.parent == null ? null : other.transform.parent.GetComponent<Plateform>();
		if(other.GetComponent<Ennemi>() != null) {
			if(!playerHealth.intouchable) GameManager.instance.destroyAPlayer(gameObject, false, true);
		}
		else if(other.GetComponent<Coin>() != null) {
			other.GetComponent<Coin>().startGoToHud(0.5f);
		}
		else if(line != null && line.bonus && line.bonusGO == other.gameObject) {
			takeBonus(line);
		}
	}

	/// <summary>The bonus goes back to the Spawner and does its job; a bomb is the bonus without a Coin.</summary>
	void takeBonus(Plateform line)
	{
		GameManager gm = GameManager.instance;
		GameObject it = line.bonusGO.transform.GetChild(0).gameObject;
		line.bonus = false;
		line.bonusGO.SetActive(false);
		Spawner.Destroy(it);
		Coin bonus = it.GetComponent<Coin>();
		if(bonus == null) {
			gm.startBomb(it);
			return;
		}
		switch(bonus.obj) {
			case GlobalEnums.Obj.SpeedUp:
				if(gm.canHaveAnotherSpeedUp()) gm.startSpeedUp();
				break;
			case GlobalEnums.Obj.Timer:
				gm.giveMeMoreTime(false);
				break;
			case GlobalEnums.Obj.Clone:
				// Started on this one's spot, GameManager.separatePlayers pushes the two apart.
				if(gm.players.Count < gm.maxPlayersSimultane) {
					GameObject clone = Spawner.Instantiate(PatternGenerator.instance.clonePrefab);
					clone.transform.position = transform.position;
					RandomLevel.instance.prepareClone(clone);
					clone.GetComponent<PlayerControl>().setActivated(true);
					gm.addPlayer(clone);
				}
				break;
			case GlobalEnums.Obj.Magnet:
				magnetEnd = Timer.getTime() + gm.magnetDuration;
				break;
		}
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

	/// <summary>
	/// Brings the bubble back to the middle of the screen at speedRespawn over duration seconds, through the
	/// lines on its way; then it falls again.
	/// </summary>
	public IEnumerator doRespawn(float duration)
	{
		float start = Timer.getTime();
		rigidbody2D.isKinematic = true;
		while(Timer.getTime() - start < duration) {
			Vector3 target = new Vector3(0, CameraGoDown.instance.transform.position.y, transform.position.z);
			transform.position = Vector3.MoveTowards(transform.position, target, GameManager.instance.speedRespawn * Time.deltaTime);
			rigidbody2D.velocity = Vector2.zero;
			yield return null;
		}
		rigidbody2D.isKinematic = false;
	}
}
