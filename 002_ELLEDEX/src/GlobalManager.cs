using UnityEngine;

/// <summary>Knows which root screen is showing, in the menu and in the game.</summary>
public class GlobalManager : MonoBehaviour
{
	public static GlobalManager Instance;
	public GlobalEnums.enumGameRoot currentGameRoot;
	public GlobalEnums.enumHomeRoot currentHomeRoot;

	void Awake()
	{
		Instance = this;
	}
}
