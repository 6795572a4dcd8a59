/*
 * Drives a pooled pickup through its life. Init resets it for reuse on a platform. It can then be
 * pulled to a player (goToPlayerC), collected and flown to the HUD counter (gotoHud), shrunk away
 * (startScaleOutCo), or thrown in a direction (exploseSuperManC). The collect and shrink paths
 * remove it from PatternGenerator's coin list and hand it to Spawner.Destroy. Coroutines are
 * started and stopped by name, so Init stops any that are still running from a previous use.
 * Static timestamps, shared by all coins, limit how often the coin and magnet sounds play.
 */
using System;
using UnityEngine;
using ELLEDEX.Utils;
using System.Collections;

public class Coin : MonoBehaviour {
	
	public tourne tourne;
	Plateform parentPlateform;
	
	public GlobalEnums.Obj obj;
	
	public bool got = false;
	
	public bool goHud;
	float duration;
	
	/// <summary>
	/// Shared across every coin, so coins collected within 0.05 s of each other play the coin sound
	/// once.
	/// </summary>
	public static float lastSoundCoin;
	
	GameObject playerToGo;
	bool goToPlayer;
	
	public static float lastSoundMagnet;
	
	public bool explodedSuperMan;
	Vector2 dir;
	
	public float angle;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Resets a reused coin: stops the named coroutines and restores scale 1.5. Spin and collider
	/// are enabled only when obj is Coin, so other object kinds cannot be touched.
	/// </summary>
	public void Init(GlobalEnums.Obj obj, Plateform parentPlateform){
		this.obj = obj;
		StopCoroutine("gotoHud");
		StopCoroutine("goToPlayerC");
		StopCoroutine("startScaleOutCo");
		
		transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		
		tourne.enabled = obj == GlobalEnums.Obj.Coin;
		tourne.transform.localRotation = Quaternion.identity;
		
		got = false;
		goToPlayer = false;
		StopCoroutine("exploseSuperManC");
		explodedSuperMan = false;
		
		this.parentPlateform = parentPlateform;
		
		collider2D.enabled= obj == GlobalEnums.Obj.Coin;
	}
	
	/// <summary>
	/// The got check means a coin is collected at most once. The coin also leaves its platform
	/// here.
	/// </summary>
	public void startGoToHud(float duration){
		if(got)
			return;
		
		transform.parent = null;
		parentPlateform.coins.Remove(this);
		
		got = true;
		
		goHud= true;
		
		this.duration = duration;
		
		
		// When money is not allowed, the coin shrinks away and no money is added.
		if(GameManager.instance.canGetMoney()){
			StartCoroutine("gotoHud");
		}else{
			StartScaleOut();
		}
		
		
	}
	
	void StartScaleOut(){
		StartCoroutine("startScaleOutCo");
	}
	/// <summary>
	/// Shrinks from the current scale toward 0.1 over 0.5 s with easeInCirc. The lerp runs before
	/// percent is updated, so the final frame snaps the scale to zero before the coin is released.
	/// </summary>
	IEnumerator startScaleOutCo(){
		float timeStart= Timer.getTime();
		float percent = 0f;
		float duration = .5f;
		Vector3 startScale = transform.localScale;
		Vector3 finalScale = new Vector3(0.1f, 0.1f, 0.1f);
		while(percent < 1f){
			transform.localScale  = Vector3.Lerp(startScale, finalScale, Easing.easeInCirc(percent));
			percent = (Timer.getTime() - timeStart) / duration;
			yield return null;
		}
		transform.localScale = Vector3.zero;
		PatternGenerator.instance.coins.Remove(this);
		Spawner.Destroy(gameObject);
	}
	
	
	public IEnumerator gotoHud(){
		
		if(Timer.getTime() - lastSoundCoin > 0.05f){
			lastSoundCoin = Timer.getTime();
			SoundManager.Instance.PlaySound("sfx_ingame_coin");
		}
		Vector3 screenPos = Vector3.zero;
		Vector3 finalPos= Vector3.zero;

		// The target is the HUD element's screen position seen by the UI camera, mapped back into
		// world space through the game camera, so the coin flies toward a UI element.
		screenPos = UIGameManager.Instance.UIRootHUDDisplay.transform.GetChild(0).camera.WorldToScreenPoint( HudManager.instance.continueContinue.transform.position);
		finalPos = CameraGoDown.instance.camera.ScreenToWorldPoint(screenPos);

		 
		transform.GetChild(0).GetComponent<tourne>().enabled = obj == GlobalEnums.Obj.Coin;
		transform.GetChild(0).transform.localRotation = Quaternion.identity ;

		Vector3 startPos = transform.position;
		Vector3 startScale = transform.localScale;
		Vector3 finalScale = new Vector3(0.1f, 0.1f, 0.1f);
		
		float timeStart = Timer.getTime();
		float percent = 0f;
		
		while (percent < 1f) {
				// Recomputed every frame because the game camera moves, which shifts the HUD
				// target in world space.
				screenPos = UIGameManager.Instance.UIRootHUDDisplay.transform.GetChild (0).camera.WorldToScreenPoint (HudManager.instance.continueContinue.transform.position);
				finalPos = CameraGoDown.instance.camera.ScreenToWorldPoint (screenPos);

				transform.position = Vector3.Lerp (startPos, finalPos, Easing.easeInCirc (percent));
				transform.localScale = Vector3.Lerp (startScale, finalScale, Easing.easeInCirc (percent));
				// duration comes from startGoToHud: with 0.5 and 0.25 s elapsed, percent is 0.5.
				percent = (Timer.getTime () - timeStart) / duration;
				yield return null;
		}
		
		transform.localScale = new Vector3(0f, 0f, 0f);
		// Adds the per-coin value times the number of players; for example, 10 per coin with 2
		// players adds 20.
		GameManager.instance.addMoney(GameManager.instance.money_Coin * GameManager.instance.players.Count);
		
		PatternGenerator.instance.coins.Remove(this);
		Spawner.Destroy(gameObject);
		
	}	
	
	
	
	/// <summary>
	/// Cancels a magnet pull and shrinks the coin instead. The coin is removed from its platform
	/// here because startScaleOutCo removes it only from PatternGenerator's list.
	/// </summary>
	public void doNotGotoPlayer(){
		goToPlayer = false;
		transform.parent = null;
		parentPlateform.coins.Remove(this);
		StopCoroutine("goToPlayerC");
		StartCoroutine("startScaleOutCo");
	}
	/// <summary>
	/// Starts a magnet pull only once. The collider is turned off so contact no longer reaches the
	/// coin, and the magnet sound plays at most once per 0.02 s across all coins.
	/// </summary>
	public void gotoPlayer(PlayerControl p){
		if(goToPlayer)
			return;
		
		transform.parent = null;
		parentPlateform.coins.Remove(this);
		collider2D.enabled= false;
		goToPlayer = true;
		
		if(Timer.getTime() - lastSoundMagnet > 0.02f){
			lastSoundMagnet = Timer.getTime();
			SoundManager.Instance.PlaySound("sfx_ingame_magnet_coin");
		}
		
		StartCoroutine("goToPlayerC", p);
	}
	
	public IEnumerator goToPlayerC(PlayerControl p){
		playerToGo = p.gameObject;
		
		// Runs until the coin is collected or the player is destroyed or inactive.
		while(!got && playerToGo != null && playerToGo.activeSelf){
			Vector3 dir = playerToGo.transform.position - transform.position;
			float max = dir.magnitude;
			// The step is 35 plus the player's speed, per second, times deltaTime, capped at the
			// remaining distance so the coin never overshoots. For example, (35 + 5) × 0.02 s
			// moves 0.8 units.
			float finalSpeed = Mathf.Min( max, (35f + playerToGo.rigidbody2D.velocity.magnitude ) * Time.deltaTime );
			transform.position += dir.normalized * finalSpeed;
			
			dir = playerToGo.transform.position- transform.position;
			// Within 0.1 units the coin is collected; startGoToHud sets got, which ends this loop
			// at the next check.
			if(dir.magnitude < 0.1f){
				startGoToHud(0.5f);
			}
			
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Restarting the coroutine gives a fresh 3 s flight in the new direction.
	/// </summary>
	public void exploseSuperMan(Vector2 dir){
		this.dir = dir;
		explodedSuperMan = true;
		StopCoroutine("exploseSuperManC");
		StartCoroutine("exploseSuperManC");
	}
	IEnumerator exploseSuperManC(){
		float duration = 3f;
		float t = 0;
		
		angle = UnityEngine.Random.value * 2 * Mathf.PI ;
		while(t<duration){
			t += Time.deltaTime;
			// dir is used as given, not normalised, so its length scales the speed.
			transform.position += new Vector3(dir.x * GameManager.instance.speedLinearExplodeSuperman*Time.deltaTime, 
			                                  dir.y * GameManager.instance.speedLinearExplodeSuperman*Time.deltaTime, 0);
			yield return null;
		}
	}
}
