using UnityEngine;

/// <summary>
/// It has no fields and an empty Start, so attaching it changes nothing.
/// </summary>
public class IntroScreenPositionScrollView : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
}
