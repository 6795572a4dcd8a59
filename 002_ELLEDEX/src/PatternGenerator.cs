using UnityEngine;
using System.Collections.Generic;

public class PatternGenerator : MonoBehaviour
{
	public static PatternGenerator instance;
	public List<Coin> coins = new List<Coin>();
	public GameObject bombExplosionPrefab;
	public GameObject clonePrefab;
	public GameObject ennemiPrefab;
	public GameObject explosionPrefab;
	public GameObject explosionSPrefab;
}
