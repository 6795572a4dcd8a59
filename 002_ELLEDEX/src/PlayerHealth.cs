using UnityEngine;
using System.Collections;

/// <summary>The bubble's harm state: after a respawn it is out of harm's way for GameManager.delayIntouchable seconds.</summary>
public class PlayerHealth : MonoBehaviour
{
	public bool intouchable;

	public void setIntouchable()
	{
		StopCoroutine("intouchableCo");
		StartCoroutine("intouchableCo");
	}

	IEnumerator intouchableCo()
	{
		intouchable = true;
		yield return new WaitForSeconds(GameManager.instance.delayIntouchable);
		intouchable = false;
	}
}
