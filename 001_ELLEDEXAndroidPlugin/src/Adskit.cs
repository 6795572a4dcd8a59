/*
 * Lets Unity C# code create, show, hide, move and reload ad views and interstitials by calling
 * static methods of the Java class up/Adskit through JNI. Each method attaches the current thread,
 * finds the class, and looks up a static method by its JNI signature. It then packs the arguments
 * into a jvalue array, makes the call and deletes the local references it created. No state is
 * kept on the C# side, and calls made after creation pass only an int index to Java.
 */
using System;
using UnityEngine;

namespace ELLEDEX.AndroidPlugin
{
	public static class Adskit
	{
		/// <summary>
		/// The values are distinct powers of two, so they can be OR-ed together; for example, TOP |
		/// CENTER_HORIZONTAL gives 2 + 32 = 34, and that sum reaches Java unchanged through the int
		/// cast.
		/// </summary>
		public enum AdPos
		{
			LEFT = 1,
			TOP = 2,
			RIGHT = 4,
			BOTTOM = 8,
			CENTER_VERTICAL = 16,
			CENTER_HORIZONTAL = 32,
			CENTER = 64
		};

		/// <summary>
		/// These numbers are sent to Java as plain ints 1 to 5, so renumbering them changes what
		/// the Java side receives.
		/// </summary>
		public enum AdType
		{
			BANNER = 1,
			SQUARE = 2,
			LEADERBOARD = 3,
			LARGEBANNER = 4,
			SMARTBANNER = 5
		};

		public static void addAdView(string id, AdType type, AdPos align)
		{
			// Attaching is needed before JNI calls from a thread the VM does not know, and it has
			// no effect on a thread that is already attached.
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			// The signature must match the Java parameters exactly (String, int, int), or the
			// method lookup fails.
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "addAdView", "(Ljava/lang/String;II)V");
			jvalue[] args = new jvalue[3];
			args[0].l = AndroidJNI.NewStringUTF(id);
			args[1].i = (int)type;
			args[2].i = (int)align;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			// NewStringUTF creates a local reference, and deleting it here keeps repeated calls
			// from filling the local reference table; the method ID is not a reference, so it is
			// not deleted.
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
		}


		public static void addAdView(string id, AdType type, int x, int y)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			// The extra int in this signature selects the Java overload that places the ad at
			// pixel position x, y.
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "addAdView", "(Ljava/lang/String;III)V");
			jvalue[] args = new jvalue[4];
			args[0].l = AndroidJNI.NewStringUTF(id);
			args[1].i = (int)type;
			args[2].i = x;
			args[3].i = y;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void showAds(int index)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "showAds", "(I)V");
			jvalue[] args = new jvalue[1];
			args[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			// Only the class reference is freed here, because this call creates no Java string.
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void hideAds(int index)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "hideAds", "(I)V");
			jvalue[] args = new jvalue[1];
			args[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void moveAds(int index, AdPos align)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "moveAds", "(II)V");
			jvalue[] args = new jvalue[2];
			args[0].i = index;
			args[1].i = (int)align;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void requeryAds(int index)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "requeryAds", "(I)V");
			jvalue[] args = new jvalue[1];
			args[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void addInterstitialAd(string adUnitId)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "addInterstitialAd", "(Ljava/lang/String;)V");
			jvalue[] args = new jvalue[1];
			args[0].l = AndroidJNI.NewStringUTF(adUnitId);
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(args[0].l);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void preloadInterstitialAd(int index)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "preloadInterstitialAd", "(I)V");
			jvalue[] args = new jvalue[1];
			args[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
		}

		public static void showInterstitialAd(int index)
		{
			AndroidJNI.AttachCurrentThread();
			IntPtr cls = AndroidJNI.FindClass("up/Adskit");
			IntPtr method = AndroidJNI.GetStaticMethodID(cls, "showInterstitialAd", "(I)V");
            jvalue[] args = new jvalue[1];
			args[0].i = index;
			AndroidJNI.CallStaticVoidMethod(cls, method, args);
			AndroidJNI.DeleteLocalRef(cls);
		}

	}
}
