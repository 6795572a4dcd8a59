/*
 * A MonoBehaviour whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;
using ELLEDEX.Utils;

public class Clone : MonoBehaviour {

	void Start(){
		
	}

	void Update(){
		
	}
}
