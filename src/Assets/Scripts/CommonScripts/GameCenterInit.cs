using UnityEngine;

public class GameCenterInit : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
		}
}
