using UnityEngine;

namespace ELLEDEX
{
	public class Array
	{
		/// <summary>
		/// Description : Melange un tableau de nombres de maniere aleatoire
		/// Returns : int[] arr
		/// Param1 : int[] arr (le tableau de nombres a melanger)
		/// </summary>
		public static int[] RandomizeIntArray(int[] arr)
		{
			// In-place shuffle; the same array instance is returned.
			for(int t=arr.Length-1;t>0;t--)
			{
				// Unity's int Random.Range excludes its upper bound, so r spans 0..t inclusive.
				int r = Random.Range(0,t+1);
				int tmp = arr[t];
				arr[t] = arr[r];
				arr[r] = tmp;
			}
			
			return arr;
		}
	}
}
