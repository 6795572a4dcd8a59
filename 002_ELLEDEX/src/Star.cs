using UnityEngine;

public class Star : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Destroys the whole GameObject, not only this component.
	/// </summary>
	public void deactivate()
	{
		Destroy(this.gameObject);
	}
}
