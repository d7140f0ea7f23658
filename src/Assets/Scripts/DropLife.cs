/*
 * Handles collecting a life drop the same way as the energy drop, checking for a dropLife-tagged
 * hit. On completion, LifeGenerate is sent to the Lifes child of the UI camera. The drop is then
 * hidden and returned to where DropLifeManager spawns it.
 */
using UnityEngine;
using System.Collections;

public class DropLife : MonoBehaviour {
	public AudioClip clipGet;
	private Camera UICamera;
	private GameObject lifeObj;
	private bool touchFlg;

	private RaycastHit hit;
	private Ray ray;
	private Hashtable itweenTable = new Hashtable();

	void Start() {
		itweenTable.Add ("x",  -81.2f);
		itweenTable.Add ("y",  -4.95f);
		itweenTable.Add ("time",  0.4f);
		itweenTable.Add ("oncomplete",    "CompleteHandler");
		UICamera = GameObject.Find ("UICamera").camera;
		lifeObj  = UICamera.transform.FindChild ("Lifes").gameObject;
	}

	void Update() {

		ray = UICamera.ScreenPointToRay(Input.mousePosition);	
		
		if (Physics.Raycast(ray,out hit,100)) {
			if (hit.transform.gameObject.tag.Equals("dropLife")) {
				if (gameObject.renderer.isVisible && !touchFlg) {
					if(Input.GetMouseButtonDown(0)) {
						touchFlg = true;
						audio.PlayOneShot(clipGet);
						iTween.MoveTo(gameObject, itweenTable);
		        	}
				}
			}
		}	
	}

	private void CompleteHandler() {
		lifeObj.SendMessage("LifeGenerate");
		touchFlg =false;
		if (gameObject.renderer.isVisible) {
			gameObject.renderer.enabled = false;
		}
		gameObject.transform.position = new Vector3(-80f, -6.84f, 4.24f);
	}
}
