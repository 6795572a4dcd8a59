using UnityEngine;

public class SmallPlateforme : MonoBehaviour
{
	public bool explodedSuperMan;
	public void AddExplosion(GameObject explosion) { }
	public void exploseSuperMan(Vector2 dir) { }
}
