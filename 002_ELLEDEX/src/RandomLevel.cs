using UnityEngine;
using System.Collections;

public class RandomLevel : MonoBehaviour
{
	public static RandomLevel instance;
	public GameObject plateforms;

	public IEnumerator DestroyPlateform2(Plateform p, bool b) { yield break; }
	public void addANewLine(bool b) { }
	public void clearAllThreads(bool b) { }
	public void createAPattern(bool b, int n) { }
	public void prepareClone(GameObject go) { }
	public void removeEnnemiesOnNextPlateforms() { }
}
