using UnityEngine;

public class HudManager : MonoBehaviour
{
	public static HudManager instance;
	public GameObject continueContinue;
	public bool scoresAreOffLines;
	public void addMoney(int money) { }
	public void jaugeSpeedPut(float value) { }
	public void loadScoreLines(bool b) { }
	public void popUpBeaten(string name, bool superman, bool continueTuto) { }
	public void putPercentContinue(float superman, float continuePercent) { }
	public void setDistance(int distance) { }
	public void showHorloge(bool show) { }
	public void updatePhoto(string id, Texture photo) { }
	public void updatePlayerPhoto(Texture photo) { }
}
