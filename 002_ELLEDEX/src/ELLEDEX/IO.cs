using UnityEngine;

namespace ELLEDEX
{
	#region IO
	/// <summary>
	/// Reads a file's text or bytes with System.IO.File.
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
			return System.IO.File.ReadAllText(path);
		}
		
		/// /** <summary>
		/// Method : byte[] readByteFile(string path)
		/// Description : Lecture d'un fichier en tant que tableau d'octets
		/// Returns : Le contenu du fichier
		 //// Parameters : string path : Le chemin d'acces au fichier
	    //// /** <summary>
		static public byte[] readByteFile(string path)
		{
			return System.IO.File.ReadAllBytes(path);
		}
	}
	#endregion
	
}
