/*
 * A component type whose only member is one static flag, shared by every instance.
 */
using UnityEngine;

public class PlayerVisual : MonoBehaviour
{
	public static bool forceGreenColor;
}
