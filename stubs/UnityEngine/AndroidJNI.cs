// Stand-in for the phone: Unity's JNI calls, answered by stand-ins of the plugin's Java classes.
using System;

namespace UnityEngine
{
	public struct jvalue
	{
		public bool z;
		public int i;
		public long j;
		public float f;
		public IntPtr l;
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
		public static void ExceptionClear() { }
		public static IntPtr FindClass(string name) { return new IntPtr(1); }
		public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig) { return IntPtr.Zero; }
		public static IntPtr NewStringUTF(string s) { return IntPtr.Zero; }
		public static IntPtr ToByteArray(byte[] a) { return IntPtr.Zero; }
		public static IntPtr ToIntArray(int[] a) { return IntPtr.Zero; }
		public static byte[] FromByteArray(IntPtr a) { return new byte[0]; }
		public static void CallStaticVoidMethod(IntPtr c, IntPtr m, jvalue[] args) { }
		public static bool CallStaticBooleanMethod(IntPtr c, IntPtr m, jvalue[] args) { return false; }
		public static int CallStaticIntMethod(IntPtr c, IntPtr m, jvalue[] args) { return 0; }
		public static float CallStaticFloatMethod(IntPtr c, IntPtr m, jvalue[] args) { return 0; }
		public static string CallStaticStringMethod(IntPtr c, IntPtr m, jvalue[] args) { return ""; }
		public static IntPtr CallStaticObjectMethod(IntPtr c, IntPtr m, jvalue[] args) { return IntPtr.Zero; }
	}
}
