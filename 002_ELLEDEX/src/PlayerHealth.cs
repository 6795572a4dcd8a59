using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	public void setIntouchable() { }
}
