/*
 * Letterboxes or pillarboxes this camera so an 854x480 layout keeps its aspect ratio, with the
 * margins centred.
 */
using UnityEngine;

public class UICameraScript : MonoBehaviour {

	void Awake(){
		Camera camera=this.gameObject.GetComponent<Camera>();
		
		float viewZoomX = 1.0f;
		float viewZoomY = 1.0f;
		float viewScaleX ;
		float viewScaleY ;
		
		float orientWidth=854f;
		float orientHeight=480f;
		
		float defRatio = orientHeight / orientWidth;
		float nowRatio = (float)Screen.height / (float)Screen.width;
		
		// On a 2160x1080 screen the ratio 0.5 is below 0.562, so the width scale is 0.89 at x =
		// 0.055, leaving bars left and right.
		if (defRatio > nowRatio) {
			viewScaleX = nowRatio / defRatio;
			camera.rect = new Rect ( 
                                     (1.0F - viewScaleX) * 0.5F * viewZoomX, 
                                     0.0f, 
                                     viewScaleX * viewZoomX, 
                                     1.0f * viewZoomY);
		} else {
			// Screens taller than 480/854 get bars above and below instead.
			viewScaleY = defRatio / nowRatio;
			camera.rect = new Rect (
                                    0.0f, 
                                    (1.0F - viewScaleY) * 0.5F * viewZoomY, 
                                    1.0f * viewZoomX, 
                                    viewScaleY * viewZoomY);
		}
	}
}
