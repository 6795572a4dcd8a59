namespace ELLEDEX.AndroidPlugin
{
	/// <summary>The game's side of the plugin's callbacks, given to Core.Initialize; PrivateHandler passes them on.</summary>
	public interface EventHandler
	{
		void loadDataFromCloud(int statusCode, int stateKey, byte[] data);
		void CloudStateConflict(int stateKey, string resolvedVersion, byte[] localData, byte[] serverData);
	}
}
