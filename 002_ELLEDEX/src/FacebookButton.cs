using UnityEngine;
using GlobalEnums;

/// <summary>
/// A button of the Facebook panels: NGUI's click does what its type names.
/// </summary>
public class FacebookButton : MonoBehaviour {

	public enumButtonFacebook type;

	void OnClick() {
		DrarevioFacebookListScores list = DrarevioFacebookListScores.instance;
		string scoreText = ELLEDEX.Managers.TextManager.GetText("res_score") + " : " + VarsManager.Instance.getHighScore();
		switch(type) {
			case enumButtonFacebook.FaceBookLogin:
				DrarevioFaceBook.instance.connect(list.facebook_Action_connected, () => { });
				break;
			case enumButtonFacebook.FaceBookInvite:
				DrarevioFaceBook.instance.invite(ELLEDEX.Managers.TextManager.GetText("app_name"));
				break;
			case enumButtonFacebook.facebookDefy:
				list.showScreenFacebook(FacebookScreen.ingame_defyList);
				list.checkFriendsToDefy();
				break;
			case enumButtonFacebook.facebookPostDefy:
				DrarevioFaceBook.instance.request(list.friendsBeatenToDefy, scoreText);
				list.facebook_Action_AfterDefy();
				break;
			case enumButtonFacebook.FaceBookBrag:
				DrarevioFaceBook.instance.post(scoreText);
				list.facebook_Action_AfterBrag();
				break;
			case enumButtonFacebook.FaceBookDontBrag:
				list.facebook_Action_AfterBrag();
				break;
			case enumButtonFacebook.facebookPermissionsScoreYes:
				// Stored as connect stores it, so TryPostHighScore now posts; with no brag to follow, back to game over as No does.
				DrarevioFaceBook.instance.askPermission("publish_actions", () => {
					PlayerPrefs.SetInt("FACEBOOK_permission_publish_actions", 1);
					list.TryPostHighScore(list.bragAfter);
					if(!list.bragAfter) list.showScreenFacebook(FacebookScreen.ingame_gameOver);
				});
				break;
			case enumButtonFacebook.facebookPermissionsScoreNo:
				list.showScreenFacebook(FacebookScreen.ingame_gameOver);
				break;
		}
	}
}
