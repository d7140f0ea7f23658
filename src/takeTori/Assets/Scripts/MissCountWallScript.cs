/*
 * Trigger wall that costs a life when an enemy reaches it. It retags the enemy, sends LifeDecrease
 * to the life object, and shakes the parent camera while MissPlane shows. Hits are ignored while
 * attack_flg is set.
 */
using UnityEngine;
using System.Collections;

public class MissCountWallScript : MonoBehaviour
{
		public GameObject life;
	
		public AudioClip clipDamege;
		
		//true:攻撃
		private bool attack_flg=false;
		
		void OnTriggerEnter (Collider collider)
		{
				if(attack_flg == true){
					return;
				}

				if (collider.transform.parent.tag.Equals ("enemy")) {
						// Retagging stops the same enemy from costing a second life, and
						// WallDestroy later removes it as hideEnemy.
						collider.transform.parent.tag = "hideEnemy";
						life.SendMessage ("LifeDecrease");
                       	StartCoroutine("damege");
				}
		}
	
		//攻撃を受けた時の処理
		private IEnumerator damege(){
				  GameObject missPlane = 
                        this.gameObject.transform.FindChild ("MissPlane").gameObject;
				
				// While a shake runs, missPlane stays active, so an overlapping hit still costs a
				// life but adds no shake or sound.
				if(!missPlane.active){
                    missPlane.active = true;
                    audio.PlayOneShot(clipDamege);
                    GameObject cameraObj = this.gameObject.transform.parent.gameObject;
                    
                    // Shakes left, back, right and back in 0.1-second steps, ending where it
                    // started.
                    cameraObj.transform.position -= new Vector3(0.2f,0,0);
                    yield return new WaitForSeconds(0.1f);
                    cameraObj.transform.position += new Vector3(0.2f,0,0);
                    yield return new WaitForSeconds(0.1f);
                    
                    cameraObj.transform.position += new Vector3(0.2f,0,0);
                    yield return new WaitForSeconds(0.1f);
                    cameraObj.transform.position -= new Vector3(0.2f,0,0);
                    missPlane.active = false;
				}
		}
	
		private void StartAttack(){
				attack_flg = true;
		}
		
		private void FinishAttack(){
				attack_flg = false;
		}
}
