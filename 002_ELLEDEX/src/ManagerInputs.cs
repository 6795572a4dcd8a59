using UnityEngine;

public class ManagerInputs : MonoBehaviour
{
	public static ManagerInputs instance;
	public float inputToPlayer;
	public void resetTouch() { }
}
