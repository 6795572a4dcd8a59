/*
 * Keeps one instance across scene loads, holding a list of notification messages that each pair a
 * delay in seconds with its text. Callers fill the list with addNotif or empty it with
 * clearMessageList, and resuming from pause hands the list to createNotifs, which returns at once
 * when it is empty.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ELLEDEX.Managers.IOS{
	public class IOSLocalNotifManager : MonoBehaviour {
		static IOSLocalNotifManager instance = null;
		
		public static IOSLocalNotifManager Instance{
			get{
				return instance;
			}
		}
		public List<notifMessage> messages = new List<notifMessage>();
		
			

		public class notifMessage
		{
			private string _message= string.Empty;
			private int _delayInSeconds = 100000;
			
			public notifMessage(int __delayInSeconds, string __message)
			{
				_message = __message;
				_delayInSeconds = __delayInSeconds;
			}
			public string message
			{
				get
				{
					return _message;
				}
				set
				{
					_message = value;
				}
			}
			public int delayInSeconds
			{
				get
				{
					return _delayInSeconds;
				}
				set
				{
					_delayInSeconds = value;
				}
			}
		}


		
		void Awake()
		{
			// A later copy destroys itself and its GameObject, so Instance keeps returning the
			// first one.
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
		
		void OnApplicationPause(bool pauseStatus) {
			if(!pauseStatus)
			{
				createNotifs();
			}
		}
		
		public void addNotif(int delayInSeconds,string messageInEnglish)
		{
			messages.Add(new notifMessage(delayInSeconds,messageInEnglish));
		}
		
		public void clearMessageList()
		{
			// A list set to null is rebuilt here, so later adds keep working.
			if(messages != null){
				if(messages.Count > 0){
					messages.Clear();
				}
			}else{
				messages = new List<notifMessage>();
			}
		}
		
		
		public void createNotifs()
		{
	
			if(messages.Count == 0)
				return;
		}
	}
}
