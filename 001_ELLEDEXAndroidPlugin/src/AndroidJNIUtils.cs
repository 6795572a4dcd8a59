/*
 * Copies a C# string array into a new Java String[] through JNI.
 */
using System;
using UnityEngine;

namespace ELLEDEX.AndroidPlugin
{
	public static class AndroidJNIUtils
	{
		/// <summary>A Java String[] holding a Java string for each entry.</summary>
		public static IntPtr NewStringArray(string[] array)
		{
			IntPtr cls = AndroidJNI.FindClass("java/lang/String");
			IntPtr result = AndroidJNI.NewObjectArray(array.Length, cls, IntPtr.Zero);
			AndroidJNI.DeleteLocalRef(cls);
			for (int i = 0; i < array.Length; i++)
			{
				IntPtr element = AndroidJNI.NewStringUTF(array[i]);
				AndroidJNI.SetObjectArrayElement(result, i, element);
				// The array now holds the element, so its local reference is freed at once, which
				// keeps long arrays within JNI's local reference limit.
				AndroidJNI.DeleteLocalRef(element);
			}
			return result;
		}
	}
}
