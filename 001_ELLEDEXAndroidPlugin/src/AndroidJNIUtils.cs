using System;
using UnityEngine;

namespace ELLEDEX.AndroidPlugin
{
	public static class AndroidJNIUtils
	{
		public static IntPtr NewStringArray(string[] array) { return IntPtr.Zero; }
	}
}
