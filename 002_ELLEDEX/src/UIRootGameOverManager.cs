using UnityEngine;

/// <summary>
/// The game-over root: the continue offer or the final game over, their labels, and the rate prompt.
/// </summary>
public class UIRootGameOverManager : MonoBehaviour
{
	public static UIRootGameOverManager Instance;
	public GameObject continueOffer;
	public GameObject finalGameOver;
	public UILabel labelDistance;
	public UILabel labelBest;
	public UILabel labelMoney;
	public DialogBox dialogAskForRate;

	void Awake() {
		Instance = this;
	}

	/// <summary>true shows the continue offer, false the final game over.</summary>
	public void Init(bool continueOfferShown) {
		continueOffer.SetActive(continueOfferShown);
		finalGameOver.SetActive(!continueOfferShown);
	}

	public void setGameOver(int distance, int best, int money) {
		labelDistance.text = distance.ToString();
		labelBest.text = best.ToString();
		labelMoney.text = money.ToString();
	}

	public void showAskForRate() {
		if(PlayerPrefs.GetInt("dontaskagain", 0) == 1) return;
		dialogAskForRate.open();
	}
}
