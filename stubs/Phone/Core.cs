// Stand-in for the plugin's Java class up/Core: device facts (country, language and locale from this machine's culture,
// the rest settable), browser, sharing and store page (recorded in Phone.calls).
// kryp and dkryp are the phone's own cipher and are not rebuilt: here they give their input back unchanged.
using System.Globalization;

namespace up
{
	public static class Core
	{
		public static string glExtensions, packageName, libVersion, appVersionName, uniqueID;
		public static bool isGoogleTV, isAmazon, hasFacebookApp, debug, throwError, verbose;
		public static float screenDensity;
		public static int libBuildDate, androidSDKVersion, appVersionCode, marketPlace;

		internal static void Reset()
		{
			glExtensions = ""; packageName = "com.example.app"; libVersion = "1.0"; appVersionName = "1.0";
			uniqueID = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			isGoogleTV = isAmazon = hasFacebookApp = debug = throwError = verbose = false;
			screenDensity = 1f;
			libBuildDate = 0; androidSDKVersion = 19; appVersionCode = 1; marketPlace = 0;
		}

		static Core() { Reset(); }

		public static string getGLExtensions() { return glExtensions; }
		public static bool IsGoogleTV() { return isGoogleTV; }
		public static bool IsAmazon() { return isAmazon; }
		public static bool HasFacebookApp() { return hasFacebookApp; }

		public static string getCountry()
		{
			CultureInfo c = CultureInfo.CurrentCulture;
			return c.IsNeutralCulture || c.Name == "" ? "" : new RegionInfo(c.Name).TwoLetterISORegionName;
		}

		public static string getLanguage() { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; }
		public static string getLocale() { return getCountry() == "" ? getLanguage() : getLanguage() + "_" + getCountry(); }
		public static string getPackageName() { return packageName; }
		public static string getLibVersion() { return libVersion; }
		public static float getScreenDensity() { return screenDensity; }
		public static bool getDebug() { return debug; }
		public static bool getThrowError() { return throwError; }
		public static float getDPI(float value) { return value * screenDensity; }
		public static void showGooglePlayGamePage() { }
		public static void showBrowser(string url) { }
		public static void share(string msg, string subject, string title) { }
		public static int getLibBuildDate() { return libBuildDate; }
		public static bool getVerbose() { return verbose; }
		public static int getAndroidSDKVersion() { return androidSDKVersion; }
		public static string getAppVersionName() { return appVersionName; }
		public static int getAppVersionCode() { return appVersionCode; }
		public static string getUniqueID() { return uniqueID; }
		public static string kryp(string text) { return text; }
		public static string dkryp(string text) { return text; }
		public static int getMarketPlace() { return marketPlace; }
		public static void setMarketPlace(int value) { marketPlace = value; }
	}
}
