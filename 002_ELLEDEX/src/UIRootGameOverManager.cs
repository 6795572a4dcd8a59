using UnityEngine;

public class UIRootGameOverManager : MonoBehaviour
{
	public static UIRootGameOverManager Instance;
	public void Init(bool continueOffer) { }
	public void setGameOver(int distance, int best, int money) { }
	public void showAskForRate() { }
}
