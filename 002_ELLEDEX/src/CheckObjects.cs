using UnityEngine;

/// <summary>
/// Logs every UILabel whose overflow is not ShrinkContent, along with its parent's name.
/// </summary>
public class CheckObjects : MonoBehaviour {

	// Use this for initialization
	void Start () {
		foreach(GameObject go in FindObjectsOfType<GameObject>())
		{
			if(go.GetComponent<UILabel>() != null)
			{
				UILabel ui = go.GetComponent<UILabel>();
				if(ui.overflowMethod != UILabel.Overflow.ShrinkContent)
				{
					Debug.Log(go.name + "- parent=" + (go.transform.parent != null ? go.transform.parent.name : ""));
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
