/*
 * Declares enums for in-app purchase outcomes, ad placement and size, and calendar units.
 */
using UnityEngine;


namespace ELLEDEX.PluginProps 
{
	public enum InAppType
	{
		InAppNoPayment = 0,
		InAppNoWantToBuy = 1,
		InAppWantToBuy = 2,
		InAppFailed = 3,
		InAppRestored = 4,
		InAppRestoredFailed = 5,
		InAppBuyed = 6
	}
	
	public enum AdPos   
	{     
		/// <summary>
		/// Each position is a distinct bit, so positions can be OR-combined, e.g. TOP | LEFT = 0x3.
		/// </summary>
		LEFT = 0x1, 
		TOP = 0x2, 
		RIGHT = 0x4, 
		BOTTOM = 0x8,                        
		CENTER_VERTICAL = 0x10,  
		CENTER_HORIZONTAL = 0x20,  
		CENTER = 0x40          
	};    
	
	public enum AdType    
	{   
	    BANNER = 1,   
	    SQUARE = 2,   
	    LEADERBOARD = 3,   
	    LARGEBANNER = 4, 
	    SMARTBANNER = 5 
	};
	
	public enum CalendarUnit
	{
		/// <summary>
		/// Calendar units are also powers of two, from 4 to 256.
		/// </summary>
		Year = 4,
		Month = 8,
		Day = 16,
		Hour = 32,
		Minute = 64,
		Second = 128,
		Week = 256
	};
}
