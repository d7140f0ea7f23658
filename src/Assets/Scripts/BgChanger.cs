/*
 * When the width is exactly 1.5 times the height, for example 960 by 640, this swaps to the
 * alternate background plane and sets a static flag that stays true.
 */
using UnityEngine;

public class BgChanger : MonoBehaviour {
	public GameObject bgPlane;
	public GameObject bgPlane4s;
	public static bool ratioTyoe4sFlg = false;
	void Awake () {
		float height = Screen.height;
		float width = Screen.width;
		float prevCheck = ((3*height)/2);
		if(prevCheck == width){
			bgPlane.active = false;
			bgPlane4s.active = true;
			ratioTyoe4sFlg = true;
		}
	}
}
