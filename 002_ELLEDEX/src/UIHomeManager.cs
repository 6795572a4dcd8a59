using UnityEngine;

public class UIHomeManager : MonoBehaviour
{
	public static void playTweens(GameObject go, bool forward, bool third = false) { }
}
