using System;
using UnityEngine;

namespace ELLEDEX.AndroidPlugin
{
	public static class AndroidJNIUtils
	{
		/// <summary>A Java String[] holding a Java string for each entry.</summary>
		public static IntPtr NewStringArray(string[] array)
		{
			IntPtr result = AndroidJNI.NewObjectArray(array.Length, AndroidJNI.FindClass("java/lang/String"), IntPtr.Zero);
			for (int i = 0; i < array.Length; i++)
				AndroidJNI.SetObjectArrayElement(result, i, AndroidJNI.NewStringUTF(array[i]));
			return result;
		}
	}
}
