// Stand-in for the plugin's Java class up/Inapp, a billing service: it answers unpaid.
namespace up
{
	public static class Inapp
	{
		public static void addFakeItem(string productId, string price) { }
		public static void requestBillingSupported() { }
		public static void requestPurchase(string itemid) { }
		public static void requestRestoreTransactions() { }
	}
}
