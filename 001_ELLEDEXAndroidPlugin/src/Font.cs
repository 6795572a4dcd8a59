using System;

using UnityEngine;
#if UNITY_5 || UNITY_2018_3_OR_NEWER
#else
using UnityEngine.iOS;
#endif

namespace ELLEDEX.AndroidPlugin
{
	public static class Font
	{
		public static byte[] makeTexture(string text, float size, int color, int borders)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Font");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "makeTexture", "(Ljava/lang/String;FII)[B");
			jvalue[] args = new jvalue[4];
			args[0].l = AndroidJNI.NewStringUTF(text);
			args[1].f = size;
			args[2].i = color;
			args[3].i = borders;
			IntPtr raw = AndroidJNI.CallStaticObjectMethod(cls, method, args);
			byte[] result = AndroidJNI.FromByteArray(raw);
			AndroidJNI.DeleteLocalRef(raw);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static int getLastTextureWidth()
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Font");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getLastTextureWidth", "()I");
			jvalue[] args = new jvalue[0];
			int result = AndroidJNI.CallStaticIntMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static int getLastTextureHeight()
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Font");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getLastTextureHeight", "()I");
			jvalue[] args = new jvalue[0];
			int result = AndroidJNI.CallStaticIntMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

	}
}
