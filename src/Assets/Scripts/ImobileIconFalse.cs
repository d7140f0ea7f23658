/*
 * Hides the icon ad view with this id as soon as the object wakes.
 */
using UnityEngine;

public class ImobileIconFalse : MonoBehaviour {
	
	void Awake () {
		ImobileIconController.	setIconViewEnabled(1234567899, false);
	}
	
}
