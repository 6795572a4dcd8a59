/*
 * A component that only holds a list of SmallPlateforme references, empty at creation.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListSmallPlateformes : MonoBehaviour
{
	public List<SmallPlateforme> smallPlateformes = new List<SmallPlateforme>();
}
