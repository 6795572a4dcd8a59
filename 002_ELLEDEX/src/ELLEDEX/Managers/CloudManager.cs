using UnityEngine;
using System.Collections.Generic;
using ELLEDEX.AndroidPlugin;
using System;
using ELLEDEX;
using System.Text;

namespace ELLEDEX.Managers{
	public class CloudManager : MonoBehaviour, AndroidPlugin.EventHandler {
		
		static CloudManager instance = null;
		
		public static CloudManager Instance{
			get{
				return instance;
			}
		}	
		private bool DataLoadedFromCloud=false;
		
		void Awake()
		{
			if (instance != null && instance != this) 
			{
				Destroy(this);
				Destroy(this.gameObject);
			} 
			else 
			{
				instance = this;
				DontDestroyOnLoad(this);
			}
		}
		
		private void HandleCloudData(byte[] data) {
			Debug.Log("IOS RECUP CLOUD DATA !!!!");
			loadDataFromCloud(0,0,data);
		}
		
		public List<objPref> prefKeys;
		
		bool started = false;
		
		
		
		#region STATES
		
		[HideInInspector]
		public int CounterCloudVersion;
		
		#endregion
		
		
		
		#region INIT
		void Start () {
			
			#if UNITY_ANDROID && ! UNITY_EDITOR
			Core.Initialize(this);
			GameServices.AppState.load(0);
			#endif
			
			
			prefKeys = new List<objPref>();
			prefKeys.Add(new objPref("3pWBMddDK2X1O3+", false));
			
			started = true;
		}
		#endregion
		
		
		
		#region SAVE - LOAD
		
		void OnApplicationPause(bool pauseStatus) {
			if(pauseStatus && started)
			{
				saveCloud();
			}
		}
		
		public void saveCloud()
		{			
			if(!DataLoadedFromCloud)
			{
				Debug.LogWarning("No data loaded from cloud");
				return;
			}
			
			#if UNITY_ANDROID && ! UNITY_EDITOR
			if(!GameServices.isSignedIn()) { Debug.LogWarning("NO CLOUD SAVE, MUST BE SIGNED IN"); return; }
			StringBuilder builder = new StringBuilder();
			builder.Append(getCounterCloudVersion()).Append("\n");
			for(int p=0; p<prefKeys.Count; p++){
				if(prefKeys[p].isCrypted){
					builder.Append(SecurePrefs.Encrypt(prefKeys[p].name)).Append(";").Append(SecurePrefs.RAWGetString(prefKeys[p].name)).Append("\n");
				}else{
					builder.Append(prefKeys[p].name).Append(";").Append(PlayerPrefs.GetString(prefKeys[p].name, string.Empty)).Append("\n");
				}
			}
			if(builder.Length > 0)
			{
				Debug.Log ("data to cloud : "+(builder.ToString().Substring(0, Math.Min(100, builder.Length))+"..."));
			}
			GameServices.AppState.updateImmediate(0, GetBytes(builder.ToString()));
			#endif
		}
		
		public void loadDataFromCloud(int statusCode, int stateKey, byte[] data) {
			DataLoadedFromCloud=true;
			Debug.Log ("Recup cloud : statusCode = "+statusCode+" / stateKey = "+stateKey+" / "+data);
			if(data == null) return;
			
			string dataString = GetString(data);
			
			Debug.Log ("data txt from cloud : "+dataString.Substring(0, Math.Min(100, dataString.Length))+"...");
			
			string[] datas = dataString.Split("\n".ToCharArray());
			
			int cloudVersionRecuperee = int.Parse(datas[0]);
			if(cloudVersionRecuperee>getCounterCloudVersion()){
				Debug.Log("version cloud plus récente on l'injecte !!!!");
				// VERSION CLOUD PLUS RECENTE
				
				PlayerPrefs.DeleteAll();
				PlayerPrefs.Save();
				for(int a=1; a<datas.Length; a++){
					if(datas[a]!= string.Empty){
						string[] couple = datas[a].Split(";".ToCharArray());
						PlayerPrefs.SetString(couple[0], couple[1]);
					}
				}
				PlayerPrefs.SetInt("cloudversion", cloudVersionRecuperee);
				CounterCloudVersion = cloudVersionRecuperee;
				SecurePrefs.reloadKey();
				PlayerPrefs.Save();
			}else{
				//VERSION CLOUD MOINS RECENTE
				Debug.Log("version cloud plus ancienne on la laisse de coté");
			}
		}
		#endregion
		
		#region CONFLICTS
		/// /** <summary>
		/// Description : Sera appelé lorsque l'état sauvegardé et l'état en cours de l'application sont différents.
		///			    Dépend du "strategy" choisi.
	    /// </summary> */
		public void CloudStateConflict(int stateKey, string resolvedVersion, byte[] localData, byte[] serverData) {
			int versionDevice = int.Parse(GetString(localData).Split("\n".ToCharArray())[0]) ;
			int versionCloud = int.Parse(GetString(serverData).Split("\n".ToCharArray())[0]) ;
			if(versionDevice > versionCloud){
				// on prefre le device
				GameServices.AppState.resolve(stateKey, resolvedVersion, localData);
			}else{
				// on prefre le cloud
				GameServices.AppState.resolve(stateKey, resolvedVersion, serverData);
			}
		}
		
		#endregion
		
		
		#region TOOLS
		static byte[] GetBytes (string str)
		{
			byte[] _bytes = new byte[str.Length * sizeof(char)];
			Buffer.BlockCopy (str.ToCharArray(), 0, _bytes, 0, _bytes.Length);
			return _bytes;
		}
		//convert bytes back to string
		static string GetString (byte[] bytes)
		{
			char[] _chars = new char[bytes.Length / sizeof(char)];
			Buffer.BlockCopy (bytes, 0, _chars, 0, bytes.Length);
			return new string (_chars);
		}
		#endregion
		
		#region Obj_pref
		public class objPref {
			
			string _name;
			public string name {
				get {
					return _name;
				}
				set {
					_name = value;
				}
			}
			bool _isCrypted;
			public bool isCrypted {
				get {
					return _isCrypted;
				}
				set {
					_isCrypted = value;
				}
			}
			
			public objPref(string n, bool c){
				name = n;
				isCrypted=c;
			}
		}
		#endregion
		
		
		#region counterCloudVersion
		public void addCounterCloudVersion(){
			CounterCloudVersion++;
			PlayerPrefs.SetInt("cloudversion", CounterCloudVersion);
			PlayerPrefs.Save();
			if(CounterCloudVersion % 1000 == 0)
			{
				Instance.saveCloud();
			}
			
		}
		public int getCounterCloudVersion(){
			CounterCloudVersion = PlayerPrefs.GetInt("cloudversion", 0);
			return CounterCloudVersion;
		}
		#endregion
		
	}
}
