/*
 * Lets the player collect an energy drop. A click while the UI-camera ray hits an object tagged
 * dropEnergy and this one is visible plays a sound and tweens this object to a fixed point.
 * touchFlg blocks repeat clicks. When the tween completes, EnergyCounter is sent to the UI camera
 * object, and the drop is hidden and put back.
 */
using UnityEngine;
using System.Collections;

public class DropEnergy : MonoBehaviour {
	public AudioClip clipGet;
	private Camera UICamera;

	private bool touchFlg;
	private Hashtable itweenTable = new Hashtable();
	private RaycastHit hit;
	private Ray ray;
	
	void Start() {
		itweenTable.Add ("x",  -74.4f);
		itweenTable.Add ("y",  -5.1f);
		itweenTable.Add ("time",  0.4f);
		itweenTable.Add ("oncomplete",    "CompleteHandler");
		UICamera = GameObject.Find ("UICamera").camera;
	}

	void Update() {
		ray = UICamera.ScreenPointToRay(Input.mousePosition);	
		
		if (Physics.Raycast(ray,out hit,100)) {
			if (hit.transform.gameObject.tag.Equals("dropEnergy")) {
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
		UICamera.gameObject.SendMessage("EnergyCounter");
		touchFlg =false;
		if (gameObject.renderer.isVisible) {
			gameObject.renderer.enabled = false;
		}
		// This is the same position DropEnergyManager spawns the drop at.
		gameObject.transform.position = new Vector3(-76.2f, -6.84f, 4.24f);
	}
}
