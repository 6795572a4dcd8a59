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
		public static IntPtr FindClass(string name) { throw new NotImplementedException(); }
		public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig) { throw new NotImplementedException(); }
		public static IntPtr NewStringUTF(string s) { throw new NotImplementedException(); }
		public static IntPtr ToByteArray(byte[] a) { throw new NotImplementedException(); }
		public static IntPtr ToIntArray(int[] a) { throw new NotImplementedException(); }
		public static byte[] FromByteArray(IntPtr a) { throw new NotImplementedException(); }
		public static void CallStaticVoidMethod(IntPtr c, IntPtr m, jvalue[] args) { throw new NotImplementedException(); }
		public static bool CallStaticBooleanMethod(IntPtr c, IntPtr m, jvalue[] args) { throw new NotImplementedException(); }
		public static int CallStaticIntMethod(IntPtr c, IntPtr m, jvalue[] args) { throw new NotImplementedException(); }
		public static float CallStaticFloatMethod(IntPtr c, IntPtr m, jvalue[] args) { throw new NotImplementedException(); }
		public static string CallStaticStringMethod(IntPtr c, IntPtr m, jvalue[] args) { throw new NotImplementedException(); }
		public static IntPtr CallStaticObjectMethod(IntPtr c, IntPtr m, jvalue[] args) { throw new NotImplementedException(); }
	}
}
