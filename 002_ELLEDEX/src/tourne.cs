using UnityEngine;

public class tourne : MonoBehaviour
{
	public static void init() { }
}
