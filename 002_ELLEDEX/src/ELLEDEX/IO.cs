using UnityEngine;

namespace ELLEDEX
{
	#region IO
	/// <summary>
	/// On this build readTextFile always returns an empty string and readByteFile a zero-length
	/// array, whatever the path, so callers get empty content.
	/// </summary>
	public class IO
	{
		/// /** <summary>
		/// Method : string readTextFile(string path)
		/// Description : Lecture d'un fichier Texte
		/// Returns : Le contenu du fichier
		/// Parameters : string path : Le chemin d'acces au fichier
	    /// </summary> */
		static public string readTextFile(string path)
		{
			//Code Android
			return ""; 
		}
		
		/// /** <summary>
		/// Method : byte[] readByteFile(string path)
		/// Description : Lecture d'un fichier en tant que tableau d'octets
		/// Returns : Le contenu du fichier
		 //// Parameters : string path : Le chemin d'acces au fichier
	    //// /** <summary>
		static public byte[] readByteFile(string path)
		{
			//Code Android
			return new byte[0]; 
		}
	}
	#endregion
	
}
