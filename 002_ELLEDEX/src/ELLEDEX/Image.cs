using UnityEngine;

namespace ELLEDEX
{
	#region Image
	/// <summary>
	/// Holds no state or behaviour; the constructor does nothing.
	/// </summary>
	public class Image
	{
		
		/// /** <summary>
		/// Method : Image()
		/// Description : Constructeur
	    /// </summary> */
		public Image()
		{
		}
	}
	#endregion
}
