/*
 * On a click, casts a ray of up to 100 units from the main camera and opens the store page
 * matching the hit object's name, Link1 through Link4. On iPhone, the whole links object and its
 * children are deactivated at start.
 */
using UnityEngine;

public class LinkGame : MonoBehaviour {

	public GameObject links;
	RaycastHit hit;
	Ray ray;
	
	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			links.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
		// Only the frame of the press counts, so holding the button opens a page once.
		if (Input.GetMouseButtonDown(0)){		
			// タッチ(クリック)したときにカメラから飛ばした線にオブジェクトがあるかを調べる //
			if(Physics.Raycast(ray,out hit,100)){
				// タッチ(クリック)した位置のオブジェクト //
				if(hit.transform.gameObject.name == "Link1"){
					Application.OpenURL ("market://details?id=com.example.game1");
				}
				if(hit.transform.gameObject.name == "Link2"){
					Application.OpenURL ("market://details?id=com.example.game2");
				}
				
				if(hit.transform.gameObject.name == "Link3"){
					Application.OpenURL ("market://details?id=com.example.game3");
				}
				
				if(hit.transform.gameObject.name == "Link4"){
					Application.OpenURL ("market://details?id=com.example.game4");
				}
			}
		}	
	}
}
