using UnityEngine;
using ELLEDEX.AndroidPlugin;

/// <summary>
/// A button of the game's screens: NGUI's click runs what its type names. The back button also
/// answers the phone's back key.
/// </summary>
public class GameButton : MonoBehaviour
{
	public GlobalEnums.enumButtonGame type;

	void Update() {
		if(type == GlobalEnums.enumButtonGame.back && Input.GetKeyDown(KeyCode.Escape)) {
			OnClick();
		}
	}

	void OnClick() {
		GameManager gm = GameManager.instance;
		switch(type) {
			case GlobalEnums.enumButtonGame.Pause:
				pause();
				break;
			case GlobalEnums.enumButtonGame.Resume:
				resume();
				break;
			case GlobalEnums.enumButtonGame.back:
				if(GlobalManager.Instance.currentGameRoot == GlobalEnums.enumGameRoot.Pause) {
					resume();
				}
				else if(!gm.gameIsOver && !gm.PAUSED) {
					pause();
				}
				break;
			case GlobalEnums.enumButtonGame.paidContinue:
				if(gm.canHaveAContinue()) {
					gm.paidContinue();
				}
				break;
			case GlobalEnums.enumButtonGame.Retry:
				// Refusing the continue ends the run first; after the final game over this returns at once.
				gm.gameOver(false, true);
				gm.leaveScene();
				VarsManager.Instance.loadLevel("Game");
				break;
			case GlobalEnums.enumButtonGame.inputGyro:
				VarsManager.Instance.controlsGyro(true);
				break;
			case GlobalEnums.enumButtonGame.InputTouch:
				VarsManager.Instance.controlsGyro(false);
				break;
			case GlobalEnums.enumButtonGame.GameCenter:
				GameServices.Leaderboards.showAll();
				break;
			case GlobalEnums.enumButtonGame.Achievements:
				GameServices.Achievements.show();
				break;
			case GlobalEnums.enumButtonGame.continueSuperMan:
				if(gm.money >= gm.coinsForSuperMan) {
					gm.doSuperMan();
				}
				break;
		}
	}

	void pause() {
		SoundManager.Instance.PlaySound("sfx_menu_pause");
		GameManager.instance.Pause(true);
		UIGameManager.Instance.switchDisplay(GlobalEnums.enumGameRoot.Pause);
	}

	void resume() {
		UIGameManager.Instance.switchDisplay(GlobalEnums.enumGameRoot.None);
		GameManager.instance.UnPause();
	}
}
