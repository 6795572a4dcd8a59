using UnityEngine;

public class ManagerMenus : MonoBehaviour
{
	public static ManagerMenus Instance;
	public GameObject facebookOn;
}
