using UnityEngine;

namespace ELLEDEX.Obj.Utils
{
	public class KillMeIfNecessary : MonoBehaviour {
		public bool KillMeIfIOS;
		public bool KillMeIfAndroid;
		public bool KillMeIfWP8;
		public bool KillMeIfWin8;		
		public bool KillMeIfMacOS;		
		
		void Awake () {			
			if(KillMeIfIOS)
			{
			}
			if(KillMeIfAndroid)
			{
#if UNITY_ANDROID
				// DestroyImmediate removes the object within Awake, so its components never reach
				// Start.
				DestroyImmediate(gameObject);
#endif
			}
			if(KillMeIfWP8)
			{
			}
			if(KillMeIfWin8)
			{
			}
			if(KillMeIfMacOS)
			{
			}
		}
	}
}
