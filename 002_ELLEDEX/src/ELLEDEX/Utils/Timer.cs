/*
 * A pausable clock measured against a parent clock: the static instance reads Unity's Time.time,
 * and each Timer created later takes that static instance as its parent. Readings subtract the
 * start time and all time spent paused, and they freeze while paused.
 */
using UnityEngine;

namespace ELLEDEX.Utils
{
	public class Timer
	{		
		// access through static methods
		private static Timer instance = new Timer ();
		
		/// <summary>
		/// The static instance is built while instance is still null, so its parent is null and
		/// dadtime falls back to Time.time.
		/// </summary>
		public Timer() {
			dad = instance;
		}
	    
		private Timer dad;
	
		private float timeStart;
		private float timeInPause;
		private float timeStartPause;
	
		private bool paused_;
		
		public void Reset() {
			timeStart = dadtime;
			timeInPause = 0;
			paused_ = false;
		}
	
		public void Reset(float timeStart) {
			this.timeStart = timeStart;
			timeInPause = 0;
			paused_ = false;
		}
		
		public void Reset(bool HACKPAUSED) {
			timeStart = dad.time;
			timeInPause = 0;
			if(HACKPAUSED) paused_ = false;
		}
		
		// properties
		private float dadtime {
			get {
				return (dad == this || dad == null)
					? Time.time
					: dad.time;
			}
		}
		
		public float GetTime() {
			if(paused_)
				return timeStartPause - timeInPause - timeStart;
			// For example, started at 10, paused at 15 and unpaused at 18, the reading at 20 is 20
			// - 3 - 10 = 7.
			return dadtime - timeInPause - timeStart;
		}
		
		public bool Paused {
			get {
				return paused_;
			}
		}
		
		public float time {
			get {
				return GetTime();
			}
			set {
				timeInPause = 0;
				// Setting the time rebases timeStart so the reading equals value right now, and
				// clears stored pause time; a pause under way counts from now on.
				timeStart = dadtime - value;
				if(paused_) timeStartPause = dadtime;
			}
		}
		
		// public methods
		public void Pause() {
			if(paused_) return;
			paused_ = true;
			timeStartPause = dadtime;
		}
	
		public void Unpause() {
			if(!paused_) return;
			paused_ = false;
			timeInPause += dadtime - timeStartPause;
		}
	
		// static stuff
		public static bool paused	{ get { return instance.paused_; } }
	
		public static void reset()
		{
			instance.Reset();
		}
	
		public static float getTime()
		{
			return instance.GetTime();
		}
	
		public static void pause()
		{
			instance.Pause();
		}
	
		public static void unpause()
		{
			instance.Unpause();
		}
	}
}
