/*
 * Uses the same press-and-release pattern as the other buttons, for the object named
 * OsusumeButton. On release it calls the show method of an Android Java class with the current
 * activity instead of changing scene.
 */
using UnityEngine;

public class goodApp : MonoBehaviour {
	
	public Texture onTexture;
	public Texture offTexture;
	private bool btn_f;
	RaycastHit hit;
	Ray ray;
	
	// Use this for initialization
	void Start () {
		transform.gameObject.renderer.material.mainTexture = offTexture;
	}
	
	// Update is called once per frame
	void Update () {
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit,100)){
			if(hit.transform.gameObject.name == "OsusumeButton"){
				if(Input.GetMouseButtonDown(0)){	
					transform.gameObject.renderer.material.mainTexture = onTexture;
	        		btn_f = true;	
				}	
				if(Input.GetMouseButtonUp(0) && btn_f){
					AndroidJavaClass	gameFeat		= new AndroidJavaClass ("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
					AndroidJavaClass 	unityPlayer		= new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
					AndroidJavaObject 	currentActivity	= unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
					
					gameFeat.CallStatic("show",currentActivity);
					
					// The scene stays loaded after the call, so the button is reset here to its
					// off state so it can be pressed again.
					transform.gameObject.renderer.material.mainTexture = offTexture;
					btn_f = false;
				}
			}else{		
				transform.gameObject.renderer.material.mainTexture = offTexture;
				btn_f = false;
			}
		}	
	}
}
