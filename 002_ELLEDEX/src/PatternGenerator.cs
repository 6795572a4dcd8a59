using UnityEngine;
using System.Collections.Generic;
using ELLEDEX.Utils;

/// <summary>
/// Holds the prefabs of the pooled game objects (bubbles, enemies, coins, bombs, explosions) and the coins a
/// magnet draws. The Spawner only hands out copies of prefabs it was given first.
/// </summary>
public class PatternGenerator : MonoBehaviour
{
	public static PatternGenerator instance;
	public List<Coin> coins = new List<Coin>();
	public GameObject bombExplosionPrefab;
	public GameObject clonePrefab;
	public GameObject ennemiPrefab;
	public GameObject explosionPrefab;
	public GameObject explosionSPrefab;
	public GameObject coinPrefab;
	public GameObject bombPrefab;

	void Awake()
	{
		instance = this;
		foreach(GameObject prefab in new GameObject[] { bombExplosionPrefab, clonePrefab, ennemiPrefab, explosionPrefab, explosionSPrefab, coinPrefab, bombPrefab })
			Spawner.InitPrefab(prefab, 10);
	}
}
