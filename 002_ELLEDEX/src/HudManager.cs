using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The in-game HUD: distance, speed gauge, clock, the coins just added, the superman and continue gauges,
/// the hint popup, and the Facebook friends' scores as lines on the way down.
/// </summary>
public class HudManager : MonoBehaviour
{
	public static HudManager instance;

	public UILabel labelDistance;
	public UISlider jaugeSpeed;
	public GameObject horloge;
	public UILabel labelMoney;
	public UISlider jaugeSuperMan;
	public UISlider jaugeContinue;
	public GameObject popUp;
	public GameObject popUpSuperMan;
	public GameObject popUpContinue;
	public UILabel popUpName;
	public float popUpDuration = 2f;
	// The HUD object that picked-up coins fly to.
	public GameObject continueContinue;

	// Facebook score lines: a line prefab (a UILabel and a UITexture) placed at y = -score under scoreLines.
	public GameObject scoreLinePrefab;
	public Transform scoreLines;
	public bool scoresAreOffLines = true;

	void Awake() {
		instance = this;
	}

	public void setDistance(int distance) {
		labelDistance.text = distance.ToString();
	}

	public void jaugeSpeedPut(float value) {
		jaugeSpeed.value = value;
	}

	public void showHorloge(bool show) {
		horloge.SetActive(show);
	}

	public void addMoney(int money) {
		labelMoney.text = money.ToString();
	}

	public void putPercentContinue(float superman, float continuePercent) {
		jaugeSuperMan.value = superman;
		jaugeContinue.value = continuePercent;
	}

	public void popUpBeaten(string name, bool superman, bool continueTuto) {
		popUpName.text = name == null ? "" : name;
		popUpSuperMan.SetActive(superman);
		popUpContinue.SetActive(continueTuto);
		popUp.SetActive(true);
		StopCoroutine("hidePopUp");
		StartCoroutine("hidePopUp");
	}

	IEnumerator hidePopUp() {
		yield return new WaitForSeconds(popUpDuration);
		popUp.SetActive(false);
	}

	public void loadScoreLines(bool online) {
		scoresAreOffLines = !online;
		foreach(Transform t in scoreLines) {
			t.parent = null;
			Destroy(t.gameObject);
		}
		if(!online) return;
		foreach(Dictionary<string, object> entry in DrarevioFacebookListScores.instance.scoresFB) {
			Dictionary<string, object> user = (Dictionary<string, object>)entry["user"];
			GameObject line = (GameObject)Instantiate(scoreLinePrefab);
			line.name = (string)user["id"];
			line.transform.parent = scoreLines;
			line.transform.position = new Vector3(0, -DrarevioFaceBook.getScoreFromEntry(entry), 0);
			line.GetComponentInChildren<UILabel>().text = (string)user["name"];
			line.GetComponentInChildren<UITexture>().mainTexture = DrarevioFaceBook.getPhoto(line.name);
		}
	}

	public void updatePhoto(string id, Texture photo) {
		Transform line = scoreLines.Find(id);
		if(line != null) line.GetComponentInChildren<UITexture>().mainTexture = photo;
	}

	public void updatePlayerPhoto(Texture photo) {
		updatePhoto(FB.UserId, photo);
	}
}
