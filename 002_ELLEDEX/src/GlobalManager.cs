using UnityEngine;

public class GlobalManager : MonoBehaviour
{
	public static GlobalManager Instance;
	public GlobalEnums.enumGameRoot currentGameRoot;
	public GlobalEnums.enumHomeRoot currentHomeRoot;
}
