/*
 * Opens about, news, games, app-of-the-day and rating screens through static methods of
 * up/Zalrivia, using the same attach, look-up, call and release steps as the other bridges. Only
 * showAbout and logAppOfDayClick send arguments, both as Java strings. The rest use the "()V"
 * signature and release only the class reference. No method returns a value, so C# gets no result
 * from any of these calls.
 */
#region References

using UnityEngine;

#endregion

namespace ELLEDEX.AndroidPlugin
{
    /// <summary>
    /// Bridge to the Java class up/Zalrivia for the about, news, games and rating screens. Every
    /// method is static, and each one looks the class and method up again on every call.
    /// </summary>
    public class Zalrivia
    {
        /// <summary>
        /// Matches "(Ljava/lang/String;Ljava/lang/String;)V": title goes in slot 0 and the html
        /// text in slot 1. Both strings are deleted after the call, before the class reference.
        /// </summary>
        public static void showAbout(string title, string html)
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Zalrivia");
            var method = AndroidJNI.GetStaticMethodID(cls, "showAbout", "(Ljava/lang/String;Ljava/lang/String;)V");
            var agrs = new jvalue[2];
            agrs[0].l = AndroidJNI.NewStringUTF(title);
            agrs[1].l = AndroidJNI.NewStringUTF(html);
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(agrs[0].l);
            AndroidJNI.DeleteLocalRef(agrs[1].l);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// No arguments, so the jvalue array is empty and the class is the only local reference to
        /// release.
        /// </summary>
        public static void showMoreGames()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Zalrivia");
            var method = AndroidJNI.GetStaticMethodID(cls, "showMoreGames", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// Same steps as showMoreGames, but calls showOtherGames.
        /// </summary>
        public static void showOtherGames()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Zalrivia");
            var method = AndroidJNI.GetStaticMethodID(cls, "showOtherGames", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        public static void showNews()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Zalrivia");
            var method = AndroidJNI.GetStaticMethodID(cls, "showNews", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the Java side's result never reaches C#.
        /// </summary>
        public static void sendAppOfTheDay()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Zalrivia");
            var method = AndroidJNI.GetStaticMethodID(cls, "sendAppOfTheDay", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// idstr goes over as one Java String, which must live until the call returns and is then
        /// deleted.
        /// </summary>
        public static void logAppOfDayClick(string idstr)
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Zalrivia");
            var method = AndroidJNI.GetStaticMethodID(cls, "logAppOfDayClick", "(Ljava/lang/String;)V");
            var agrs = new jvalue[1];
            agrs[0].l = AndroidJNI.NewStringUTF(idstr);
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(agrs[0].l);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// Calls showAsk4Rate with the "()V" signature, releasing only the class reference.
        /// </summary>
        public static void showAsk4Rate()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Zalrivia");
            var method = AndroidJNI.GetStaticMethodID(cls, "showAsk4Rate", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// Same steps as showAsk4Rate, but calls startAsk4Rate.
        /// </summary>
        public static void startAsk4Rate()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/Zalrivia");
            var method = AndroidJNI.GetStaticMethodID(cls, "startAsk4Rate", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }
    }
}
