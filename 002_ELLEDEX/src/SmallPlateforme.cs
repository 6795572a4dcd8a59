using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>A piece of a line of platforms.</summary>
public class SmallPlateforme : MonoBehaviour
{
	public bool explodedSuperMan;
	public List<GameObject> explosions = new List<GameObject>();
	Vector2 dir;

	/// <summary>The explosion is a child of the piece; it is kept so it goes back to the Spawner with the piece.</summary>
	public void AddExplosion(GameObject explosion)
	{
		explosions.Add(explosion);
	}

	/// <summary>Drives the piece off in dir for 3 s, as Coin.exploseSuperMan drives a coin.</summary>
	public void exploseSuperMan(Vector2 dir)
	{
		this.dir = dir;
		explodedSuperMan = true;
		StopCoroutine("exploseSuperManC");
		StartCoroutine("exploseSuperManC");
	}

	IEnumerator exploseSuperManC()
	{
		float t = 0;
		while(t < 3f) {
			t += Time.deltaTime;
			transform.position += new Vector3(dir.x, dir.y, 0) * GameManager.instance.speedLinearExplodeSuperman * Time.deltaTime;
			yield return null;
		}
	}
}
