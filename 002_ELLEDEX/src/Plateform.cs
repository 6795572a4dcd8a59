using UnityEngine;
using System.Collections.Generic;

public class Plateform : MonoBehaviour
{
	public PlayerControl playerForSuperManDestruction;
	public List<Coin> coins = new List<Coin>();
	public List<ListSmallPlateformes> plateformes = new List<ListSmallPlateformes>();
	public GameObject bonusGO;
	public GameObject crateObj;
	public bool bonus;
	public bool crate;
	public bool empty;
	/// <summary>What its pieces are made of: it sets how a bubble on them is steered.</summary>
	public GlobalEnums.Mat mat;
}
