using UnityEngine;

public class UIHomeManager : MonoBehaviour
{
	/// <summary>Plays the tweens of go, and of everything under it unless children is false, forward or back.</summary>
	public static void playTweens(GameObject go, bool forward, bool children = true)
	{
		foreach (UITweener tween in children ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>())
			tween.Play(forward);
	}
}
