/*
 * Forwards in-app purchase requests to static methods of the Java class up/Inapp, using the same
 * steps as the other bridges. Each call attaches the thread, looks up the class and method, fills
 * jvalue slots, calls, and deletes its local references. Every method returns void, so no outcome
 * comes back to C# from these calls.
 */
#region References

using UnityEngine;

#endregion

namespace ELLEDEX.AndroidPlugin
{
    public static class Inapp
    {
        /// <summary>
        /// Sends two Java strings, a product id and a price, matching
        /// "(Ljava/lang/String;Ljava/lang/String;)V". Both are deleted after the call.
        /// </summary>
        public static void addFakeItem(string productId, string price)
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Inapp");
            var method =
                AndroidJNI.GetStaticMethodID(cls, "addFakeItem", "(Ljava/lang/String;Ljava/lang/String;)V");
            var agrs = new jvalue[2];
            agrs[0].l = AndroidJNI.NewStringUTF(productId);
            agrs[1].l = AndroidJNI.NewStringUTF(price);
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(agrs[0].l);
            AndroidJNI.DeleteLocalRef(agrs[1].l);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// Takes no arguments, so only the class reference is created and released.
        /// </summary>
        public static void requestBillingSupported()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Inapp");
            var method =
                AndroidJNI.GetStaticMethodID(cls, "requestBillingSupported", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// The item id becomes the single Java String argument and is released once the call
        /// returns.
        /// </summary>
        public static void requestPurchase(string itemid)
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Inapp");
            var method =
                AndroidJNI.GetStaticMethodID(cls, "requestPurchase", "(Ljava/lang/String;)V");
            var agrs = new jvalue[1];
            agrs[0].l = AndroidJNI.NewStringUTF(itemid);
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(agrs[0].l);
            AndroidJNI.DeleteLocalRef(cls);
        }

        public static void requestRestoreTransactions()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Inapp");
            var method =
                AndroidJNI.GetStaticMethodID(cls, "requestRestoreTransactions", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        #region Nested type: Testing

        /// <summary>
        /// String constants whose values sit in the android.test namespace. Any of them can be
        /// passed as the itemid of requestPurchase.
        /// </summary>
        public class Testing
        {
            public const string ITEM_PURCHASED = "android.test.purchased";
            public const string ITEM_CANCELED = "android.test.canceled";
            public const string ITEM_REFUNDED = "android.test.refunded";
            public const string ITEM_UNAVAILABLE = "android.test.item_unavailable";
        }

        #endregion
    }
}
