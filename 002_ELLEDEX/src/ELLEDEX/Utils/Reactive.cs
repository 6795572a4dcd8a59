/*
 * Value holders for bool, int and string that raise OnChange only when the stored value actually
 * changes. The Persistent factories load the starting value from SecurePrefs under a key and
 * subscribe a handler that writes each later change back under that same key.
 */
using UnityEngine;
using System;

namespace ELLEDEX.Utils
{
	[Serializable]
	public class Reactive<T>
	{
		protected T v;
		public Reactive (T x)
		{
			this.v = x;	
		}
	}
	
	
	[Serializable]
	public class Reactive_bool : Reactive<bool>
	{
		/// <summary>
		/// Starts with an empty delegate, so raising it with no other subscribers does not throw.
		/// </summary>
		protected event Action<bool> OnChange = delegate {};
		public Reactive_bool (bool x) : base (x)
		{}
		
		public bool Value {
			get {
				return v;
			}
			set {
				if (v == value) {
					return;
				}
				
				// Stores the value before raising OnChange, so handlers that read Value see the
				// new one.
				OnChange (v = value);
			}
		}
		
		public static Reactive_bool Persistent (string name, bool default_value)
		{
			
			// Bools are stored as 1 or 0, and any other stored integer reads as false.
			bool i = SecurePrefs.GetInt (name, default_value ? 1 : 0) == 1;
			Reactive_bool result = new Reactive_bool (i);
			
			result.OnChange += (w) => {
				SecurePrefs.SetInt (name, w ? 1 : 0);
			};
			
			return result;
		}
	}
	
	
	[Serializable]
	public class Reactive_int : Reactive<int>
	{
		protected event Action<int> OnChange = delegate {};
		public Reactive_int (int x) : base (x)
		{}
		
		public int Value {
			get {
				return v;
			}
			set {
				if (v == value) {
					return;
				}
				
				OnChange (v = value);
			}
		}
		
		public static Reactive_int Persistent (string name, int default_value)
		{
			int i = SecurePrefs.GetInt (name, default_value);
			Reactive_int result = new Reactive_int (i);
			
			result.OnChange += (w) => {
				SecurePrefs.SetInt (name, w);
			};
			
			return result;
		}
	}
	
	
	
	
	[Serializable]
	public class Reactive_string : Reactive<string>
	{
		protected event Action<string> OnChange = delegate {};
		public Reactive_string (string x) : base (x)
		{}
		
		public string Value {
			get {
				return v;
			}
			set {
				if (v == value) {
					return;
				}
				
				OnChange (v = value);
			}
		}
		
		public static Reactive_string Persistent (string name, string default_value)
		{
			string s = SecurePrefs.GetString (name, default_value);
			Reactive_string result = new Reactive_string (s);
			
			result.OnChange += (w) => {
				SecurePrefs.SetString(name, w);
			};
			
			return result;
		}
	}
}
