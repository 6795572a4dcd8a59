/*
 * Extension that gives a Vector3's x and y as a Vector2, dropping z.
 */
using UnityEngine;
 
public static class ExtensionMethods
{
    public static Vector2 XY(this Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }
}
