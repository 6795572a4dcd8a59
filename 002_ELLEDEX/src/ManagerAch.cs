using UnityEngine;

public class ManagerAch : MonoBehaviour
{
	public static ManagerAch instance;
	public void ach(ACH a) { }
	public void addCoins(int n) { }
	public void lostABubble() { }
	public void newGame() { }
	public void useBoostButton() { }
	public void useContinueButton() { }
}
