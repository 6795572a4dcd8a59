using System;

using UnityEngine;
#if UNITY_5 || UNITY_2018_3_OR_NEWER
#else
using UnityEngine.iOS;
#endif

namespace ELLEDEX.AndroidPlugin
{
	public static class Analytics
	{
		public static bool track(string page)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Analytics");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "track", "(Ljava/lang/String;)Z");
			jvalue[] args = new jvalue[1];
			args[0].l = AndroidJNI.NewStringUTF(page);
			bool result = AndroidJNI.CallStaticBooleanMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static bool trackAndDispatch(string page)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Analytics");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "trackAndDispatch", "(Ljava/lang/String;)Z");
			jvalue[] args = new jvalue[1];
			args[0].l = AndroidJNI.NewStringUTF(page);
			bool result = AndroidJNI.CallStaticBooleanMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

	}
}
