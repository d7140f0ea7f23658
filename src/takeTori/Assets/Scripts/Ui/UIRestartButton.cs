/*
 * Restart button that swaps to onTexture when pressed over the object named RestartButton, and
 * loads the Play scene when released over it after such a press.
 */
using UnityEngine;

public class UIRestartButton : MonoBehaviour
{
		public Camera UICamera;
		public Texture onTexture;
		public Texture offTexture;
		
		private bool btn_f = false;
		private RaycastHit hit = new RaycastHit ();
		private Ray ray = new Ray ();
		
		// Use this for initialization
		void Start ()
		{	
				//ボタンの初期化
				gameObject.renderer.material.mainTexture = offTexture;
		}
	
		// Update is called once per frame
		void Update ()
		{
				ray = UICamera.ScreenPointToRay (Input.mousePosition);
			
				if (Physics.Raycast (ray, out hit, 100)) {
						if (hit.transform.gameObject.name == "RestartButton") {
							
								//ボタンが押された時の処理
								if (Input.GetMouseButtonDown (0)) {
										gameObject.renderer.material.mainTexture = onTexture;
										btn_f = true;
								}

								//ボタンが離された時の処理
								if (Input.GetMouseButtonUp (0) && btn_f) {
										Application.LoadLevel ("Play");
										gameObject.renderer.material.mainTexture = offTexture;
										btn_f = false;
								}
						}
				} else {
						//上記以外の所を押した時の処理
						gameObject.renderer.material.mainTexture = offTexture;
						// Only a ray that hits nothing resets the button; a ray hitting another
						// object leaves its state as it is.
						btn_f = false;	
				}	
		}
}
