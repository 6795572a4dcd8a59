using UnityEngine;
using System;
using System.Collections.Generic;

namespace ELLEDEX
{
	public class Common
	{
		/// <summary>
		/// Description : Retourne l'objet touche par le doigt (utilise pour les plugins 3D)
		/// Returns : Le gameobject touche par le doigt
		/// Param1 : La camera filmant un gameobject
		/// </summary>
		static public GameObject GetClickedItem(Camera camera){
			// Reacts only on the frame Fire1 is released; every other frame returns null.
			if(Input.GetButtonUp("Fire1")){
				if(!camera.gameObject.activeSelf)
					return null;
				
				// We get the click position on THIS camera
				Vector3 mousePosition = Input.mousePosition;				
				// Only a camera whose viewport contains the pointer reports a hit.
				if(!camera.pixelRect.Contains(mousePosition))
					return null;
				
				RaycastHit hit;
				Ray clickRay = camera.ScreenPointToRay(mousePosition);
				if(Physics.Raycast(clickRay, out hit)) {
					return hit.collider.gameObject;
				}
				
				return null;
			}
			
			return null;
		}
		
		/// <summary>
		/// Description : Supprime tout les objets enfants d'un gameobject
		/// Param1 : Le gameobject parent
		/// </summary>
		static public void killGameObjectChildren(GameObject parent)
		{
			// Children are gathered before destroying; Destroy is deferred to end of frame, so
			// they stay in the hierarchy until then.
			List<GameObject> goList = new List<GameObject>();
			foreach (Transform t in parent.transform)
			{
				goList.Add(t.gameObject);
			}			
			goList.ForEach(delegate(GameObject child) 
			               {
				UnityEngine.Object.Destroy(child);
			});
		}
		
		/// <summary>
		/// Description : Permet de savoir si l'appareil specifie est une tablette (Base sur le ratio)
		/// Returns : true si tablette, false si telephone
		/// </summary>
		static public bool isTablet()
		{
			try
			{
				// A device that cannot tell its dpi reports 0: no size can be worked out.
				if(Screen.dpi <= 0) return false;
				float inchesWidth = Screen.width/Screen.dpi;
				float inchesHeight = Screen.height/Screen.dpi;
				// Diagonal in inches, e.g. 1080x1920 at 480 dpi gives 2.25 by 4 in, about 4.6 in,
				// so a phone.
				double diagonalInches = Mathf.Sqrt(Mathf.Pow(inchesWidth,2) + Mathf.Pow(inchesHeight,2));
				return (diagonalInches>=6.0);
			}
			catch (Exception)
			{
				return false;
			}
		}
		
		/// <summary>
		/// Left-pads to six digits, e.g. 42 gives "000042"; values above 999999 come back unpadded.
		/// </summary>
		static public string int2String000000(int num)
		{
			if(num > 999999)
			{
				return num + "";
			}
			string zero = "000000";
			string str = num + "";
			return zero.Substring(0,zero.Length-str.Length)+str;
		}			
	}
}
