using System;

using UnityEngine;

#if UNITY_5 || UNITY_2018_3_OR_NEWER
#else
using UnityEngine.iOS;
#endif

namespace ELLEDEX.AndroidPlugin
{
	public static class Core
	{
		public static bool DEBUG;

		static Core()
		{
			
#if UNITY_ANDROID && !UNITY_EDITOR
	UnityEngine.AndroidJNI.ExceptionClear();
#endif
		}

		public static void Initialize(EventHandler handler)
		{
			DEBUG = getDebug();

			PrivateHandler.handler = handler;
			CreateEventHandler();
		}

		public static GameObject CreateEventHandler()
		{
			UnityEngine.GameObject handler = GameObject.Find("AndroidEventHandler");
			if (handler == null)
			{
				handler = new UnityEngine.GameObject("AndroidEventHandler");
				handler.AddComponent<PrivateHandler>();
				UnityEngine.Object.DontDestroyOnLoad(handler);
			}
			return handler;
		}

		public static string getGLExtensions()
		{
		    AndroidJNI.AttachCurrentThread();
		    IntPtr cls = AndroidJNI.FindClass("up/Core");
		    IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getGLExtensions", "()Ljava/lang/String;");
		    jvalue[] args = new jvalue[0];
		    string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
		    AndroidJNI.DeleteLocalRef(cls);
		    return result;
		}

		public static bool IsGoogleTV()
		{
		    AndroidJNI.AttachCurrentThread();
		    IntPtr cls = AndroidJNI.FindClass("up/Core");
		    IntPtr method = AndroidJNI.GetStaticMethodID(cls, "IsGoogleTV", "()Z");
		    jvalue[] args = new jvalue[0];
		    bool result = AndroidJNI.CallStaticBooleanMethod(cls, method, args);
		    AndroidJNI.DeleteLocalRef(cls);
		    return result;
		}

		public static bool IsAmazon()
		{
		    AndroidJNI.AttachCurrentThread();
		    IntPtr cls = AndroidJNI.FindClass("up/Core");
		    IntPtr method = AndroidJNI.GetStaticMethodID(cls, "IsAmazon", "()Z");
		    jvalue[] args = new jvalue[0];
		    bool result = AndroidJNI.CallStaticBooleanMethod(cls, method, args);
		    AndroidJNI.DeleteLocalRef(cls);
		    return result;
		}

		public static bool HasFacebookApp()
		{
		    AndroidJNI.AttachCurrentThread();
		    IntPtr cls = AndroidJNI.FindClass("up/Core");
		    IntPtr method = AndroidJNI.GetStaticMethodID(cls, "HasFacebookApp", "()Z");
		    jvalue[] args = new jvalue[0];
		    bool result = AndroidJNI.CallStaticBooleanMethod(cls, method, args);
		    AndroidJNI.DeleteLocalRef(cls);
		    return result;
		}

		public static string getCountry()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getCountry", "()Ljava/lang/String;");
			jvalue[] args = new jvalue[0];
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static string getLanguage()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getLanguage", "()Ljava/lang/String;");
			jvalue[] args = new jvalue[0];
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}
		
		public static string getLocale()
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getLocale", "()Ljava/lang/String;");
			jvalue[] args = new jvalue[0];
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static string getPackageName()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getPackageName", "()Ljava/lang/String;");
			jvalue[] args = new jvalue[0];
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static string getLibVersion()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getLibVersion", "()Ljava/lang/String;");
			jvalue[] args = new jvalue[0];
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static float getScreenDensity()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getScreenDensity", "()F");
			jvalue[] args = new jvalue[0];
			float result = AndroidJNI.CallStaticFloatMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static bool getDebug()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getDebug", "()Z");
			jvalue[] args = new jvalue[0];
			bool result = AndroidJNI.CallStaticBooleanMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static bool getThrowError()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getThrowError", "()Z");
			jvalue[] args = new jvalue[0];
			bool result = AndroidJNI.CallStaticBooleanMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static float dpi(float value)
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getDPI", "(F)F");
			jvalue[] args = new jvalue[1];
			args[0].f = value;
			float result = AndroidJNI.CallStaticFloatMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static void showGooglePlayGamePage()
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "showGooglePlayGamePage", "()V");
			jvalue[] args = new jvalue[0];
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void showBrowser(string url)
		{ 
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "showBrowser", "(Ljava/lang/String;)V");
			jvalue[] args = new jvalue[1];
			args[0].l = AndroidJNI.NewStringUTF(url);
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void share(string msg, string subject, string title)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "share", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			jvalue[] args = new jvalue[3];
			args[0].l = AndroidJNI.NewStringUTF(msg);
			args[1].l = AndroidJNI.NewStringUTF(subject);
			args[2].l = AndroidJNI.NewStringUTF(title);
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(args[1].l);
			AndroidJNI.DeleteLocalRef(args[2].l);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static int getLibBuildDate()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getLibBuildDate", "()I");
			jvalue[] args = new jvalue[0];
			int result = AndroidJNI.CallStaticIntMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static bool getVerbose()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getVerbose", "()Z");
			jvalue[] args = new jvalue[0];
			bool result = AndroidJNI.CallStaticBooleanMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static int getAndroidSDKVersion()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getAndroidSDKVersion", "()I");
			jvalue[] args = new jvalue[0];
			int result = AndroidJNI.CallStaticIntMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static string getAppVersionName()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getAppVersionName", "()Ljava/lang/String;");
			jvalue[] args = new jvalue[0];
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static int getAppVersionCode()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getAppVersionCode", "()I");
			jvalue[] args = new jvalue[0];
			int result = AndroidJNI.CallStaticIntMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static string getUniqueID()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getUniqueID", "()Ljava/lang/String;");
			jvalue[] args = new jvalue[0];
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static string kryp(string text)
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "kryp", "(Ljava/lang/String;)Ljava/lang/String;");
			jvalue[] args = new jvalue[1];
			args[0].l = AndroidJNI.NewStringUTF(text);
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static string dkryp(string text)
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "dkryp", "(Ljava/lang/String;)Ljava/lang/String;");
			jvalue[] args = new jvalue[1];
			args[0].l = AndroidJNI.NewStringUTF(text);
			string result = AndroidJNI.CallStaticStringMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static int getMarketPlace()
		{
 			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "getMarketPlace", "()I");
			jvalue[] args = new jvalue[0];
			int result = AndroidJNI.CallStaticIntMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
			return result;
		}

		public static void setMarketPlace(int value)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Core");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "setMarketPlace", "(I)V");
			jvalue[] args = new jvalue[1];
			args[0].i = value;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
		}
	}
}
