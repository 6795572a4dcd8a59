using System;
using UnityEngine;

namespace ELLEDEX.AndroidPlugin
{
	public class PrivateHandler : MonoBehaviour
	{
		public static EventHandler handler;
	}
}
