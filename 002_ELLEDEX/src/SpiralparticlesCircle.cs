/*
 * Drives a legacy ParticleEmitter by hand. Init instantiates the effect as a child and emits
 * maxParticles particles, storing each one's start angle, spin speed and radius in parallel
 * arrays. Each unpaused frame, Update moves every particle on the particle array read in Init
 * around a circle in this object's local plane, then writes the array back. Colour and alpha pulse
 * with Timer time at rates set by each particle's speed.
 */
using ELLEDEX.Utils;
using UnityEngine;

public class SpiralparticlesCircle : MonoBehaviour {

	public GameObject particleEffect;

	GameObject effectObject;

	ParticleEmitter emitter;

	int numberOfParticles;
	float timeStart;

	Particle[] ps;

	public int maxParticles;

	float lastTimeUpdate;
	
	public float speedMin;
	public float speedMax;
	
	public float radiusMin;
	public float radiusMax;
	
	 
	float[] offsetParticles;
	float[] speedParticles; 
	float[] radiusParticles;

	Color c1 = new Color(1f, 1f, 1f, 1f);
	Color c2 = new Color(.5f, 0f, 1f, 1f);
	

	// Use this for initialization
	void Start () {
		Init ();
	}
	
	public void Init(){
		
		effectObject = (GameObject)Instantiate( particleEffect );
		effectObject.transform.parent = this.gameObject.transform;
		effectObject.transform.localPosition = new Vector3( 0f, 0f, 0f );
		effectObject.transform.localRotation = Quaternion.identity;
		effectObject.transform.localScale = new Vector3( 1f, 1f, 1f );
		
		emitter =  effectObject.GetComponent<ParticleEmitter>();
		
		// The arrays are fixed at 999, so maxParticles must stay at or below 999.
		offsetParticles = new float[999];
		speedParticles = new float[999];
		radiusParticles = new float[999];
		
		for(int a = 0; a < maxParticles; a++){
			emitAParticle(Timer.getTime());
		}

		ps = emitter.particles;
	}
	
	float getStartOffset (){
		// Start angles step by a third of a turn: particle 0 at 0, 1 at 2π/3, 2 at 4π/3, and 3
		// back at 2π.
		return (numberOfParticles) * 2 * Mathf.PI / 3f;
	}
	
	private void emitAParticle(float time){

		offsetParticles[numberOfParticles] = getStartOffset() ;
		speedParticles[numberOfParticles] = getRandomSpeed(); 
		radiusParticles[numberOfParticles] = getRandomRadius();
		
		numberOfParticles ++;
		emitter.Emit(1);
	}
	
	
	void Update () {
		if(Timer.paused){
			return;
		}
		tpf = Time.deltaTime;
		
		// ps is the copy read in Init; it is written back to the emitter after the pass.
		for(int a = 0; a < ps.Length ; a++){
			moveParticle(a, ps);
		}

		emitter.particles = ps;
	}

	float tpf;
	float getRandomSpeed (){
		return speedMin + Random.value * (speedMax - speedMin);
	}
	float getRandomRadius (){
		return radiusMin + Random.value * (radiusMax - radiusMin);
	}
	void moveParticle(int i, Particle[] ps){
		// Speed is in turns per second: 0.5 adds π radians each second.
		offsetParticles[i] += tpf * 2f * Mathf.PI * speedParticles[i];

		float x = Mathf.Cos( offsetParticles[i] ) * radiusParticles[i];
		float y = Mathf.Sin( offsetParticles[i] ) * radiusParticles[i];

		ps[i].position = transform.TransformPoint(new Vector3(x, y, 0));
			
		ps[i].rotation = offsetParticles[i] * Mathf.PI * 30f; 

		// Both phases cycle from 0 to 1, and the triangle mapping below turns each into 0→1→0; for
		// example, phase 0.75 gives 0.5. Alpha cycles twice as fast as colour.
		float colorPhase = Timer.getTime()*speedParticles[i]*2 %1;
		float alphaPhase = Timer.getTime()*speedParticles[i]*4 %1;
		
		float alphaFactor = alphaPhase <0.5f? alphaPhase*2f : 1f-(alphaPhase -0.5f)*2;
		
		float colorFactor = colorPhase <0.5f? colorPhase*2f : 1f-(colorPhase -0.5f)*2;
		
		// c1 and c2 are shared fields, overwritten for each particle just before the lerp.
		c1.a = alphaFactor;
		c2.a = alphaFactor;
		ps[i].color = Color.Lerp(c1, c2, colorFactor) ;
		
	}
	
	
}
