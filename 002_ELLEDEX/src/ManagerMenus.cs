using UnityEngine;

public class ManagerMenus : MonoBehaviour
{
	public static ManagerMenus Instance;
	/// <summary>Shown in the menu while the player is logged in to Facebook.</summary>
	public GameObject facebookOn;

	void Awake()
	{
		Instance = this;
	}
}
