/*
 * Turns a count of seconds into a minutes-and-seconds clock string, with hundredths when asked.
 */
using ELLEDEX.AndroidPlugin;
using System;
using UnityEngine;

namespace ELLEDEX
{
	/// /** <summary>
	/// Class MMDatetime
	/// Description : Gere le temps (version portable C#)
	/// </summary> */
	/// 
	public class DateTime
	{
		
		static public string FormatSeconds(float elapsed, bool withMilisec) {
			// Truncates to whole hundredths first, so 75.456 gives 7545 and prints 01:15.45;
			// minutes never wrap into hours.
			int _hundredths = (int)(elapsed*100);
			int _m = _hundredths / 6000;
			int _s = (_hundredths % 6000) / 100;
			int _ms = _hundredths % 100;
			
			if(withMilisec)
			{
				return string.Format("{0:00}:{1:00}.{2:00}", _m, _s, _ms);
			}
			else
			{
				return string.Format("{0:00}:{1:00}", _m, _s);
			}
		}

	}
}
