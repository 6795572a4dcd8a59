using UnityEngine;

/// <summary>
/// Switches the game's UI roots: the HUD during play, the pause or game-over root over it.
/// </summary>
public class UIGameManager : MonoBehaviour
{
	public static UIGameManager Instance;
	// Its first child carries the HUD camera.
	public GameObject UIRootHUDDisplay;
	public GameObject UIRootPause;
	public GameObject UIRootGameOver;

	void Awake() {
		Instance = this;
	}

	void Start() {
		switchDisplay(GlobalEnums.enumGameRoot.None);
	}

	/// <summary>Shows the root for Pause or GameOver and hides the others; None shows only the HUD.</summary>
	public void switchDisplay(GlobalEnums.enumGameRoot root) {
		GlobalManager.Instance.currentGameRoot = root;
		UIRootHUDDisplay.SetActive(root == GlobalEnums.enumGameRoot.None);
		UIRootPause.SetActive(root == GlobalEnums.enumGameRoot.Pause);
		UIRootGameOver.SetActive(root == GlobalEnums.enumGameRoot.GameOver);
	}
}
