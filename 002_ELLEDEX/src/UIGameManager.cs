using UnityEngine;

public class UIGameManager : MonoBehaviour
{
	public static UIGameManager Instance;
	public GameObject UIRootGameOver;
	public GameObject UIRootHUDDisplay;
	public void switchDisplay(GlobalEnums.enumGameRoot root) { }
}
