/*
 * Spawns the AdBottom prefab on wake only when no object tagged buttomBanner exists.
 */
using UnityEngine;

public class AdStir : MonoBehaviour
{
		public GameObject AdBottom;

		void Awake ()
		{
				if (GameObject.FindWithTag ("buttomBanner") == null) {
						Instantiate (AdBottom);
				}
		}
	
}
