/*
 * Drives the game camera's rigidbody forward along Z at a speed that grows over time, while it
 * bounces diagonally within fixed X/Y bounds. Taps on objects named Target send HitEnemy to the
 * object's parent, and each frame the current speed picks an enemy interval for the child
 * Generator. AttackMode starts a coroutine that plays a cut-in, then sets attack_flg so Update
 * uses a fixed high Z speed for a time set by AttackManager.attackNo. When that time ends,
 * FinishAttack is sent to other objects.
 */
using UnityEngine;
using System.Collections;

public class MainCamera : MonoBehaviour
{
		//投げる時のカットインキャラ
		public GameObject cutinMan;
		public GameObject cutinBack;
		
		//キャラクターを引きぬくときの効果音
		public AudioClip cutinClip;
		
		//攻撃タイム中に使用する集中線オブジェクト
		public GameObject syutyusen;
		
		public GameObject uiCamera;
		
		private GameObject generator;
	
		//通常時の移動スピード（Z軸）
		private float basicSpeedZ;
		//通常時の移動スピード（XY軸）
		private float basicSpeedXY;
		
		//加速時間 単位：秒
		private float speedUpTime = 1.5f;
	
		//最高速度
		private float maxSpeed = 30;
	
		//現在の速度
		private float speed=1;

		//加速時間
		private float speedUpTimer;
	
		/// <summary>
		/// This is cleared once speed passes maxSpeed, after which speed stops growing.
		/// </summary>
		private bool speedUpFlag = true;
		
		//加速・減速（1:加速 -1:減速）
		private int symbol = 1;
		
		//true:攻撃 false:移動
		private bool attack_flg;
		
		void Start ()
		{		
				speedUpTimer = 0;
				speed = 1;
					
				gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			
				//初期位置
				iTween.MoveTo (gameObject, 
	                          new Vector3 (gameObject.transform.position.x, -3f, gameObject.transform.position.z), 1f);
		
				// A child named Generator must exist, because every SetEnemyInterval message goes
				// to it.
				generator = gameObject.transform.FindChild ("Generator").gameObject;
			
				setBasicSpeed ();
		}
	
		void Update ()
		{
			
				if (Input.GetMouseButtonDown (0)) { 
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit hit;
			
						// The ray reaches 100 units, and only a collider named Target counts.
						if (Physics.Raycast (ray, out hit, 100)) {
								if (hit.transform.name.Equals ("Target")) {
										hit.transform.parent.SendMessage ("HitEnemy", hit.transform.parent.gameObject);
								}
						}
				}
				
				
				// The first true test wins, so the Y limits take priority over the X limits. One
				// sign drives both X and Y velocity, so the camera always moves diagonally.
				if (gameObject.transform.position.y < -5.6f) {
						symbol = +1;
				} else if (gameObject.transform.position.y > -1.8f) {
						symbol = -1;
				} else if (gameObject.transform.position.x > 5.9f) {
						symbol = -1;
				} else if (gameObject.transform.position.x < 2.1f) {
						symbol = +1;
				}
				
				// During an attack the Z speed is 2.5 * (30 + 5) = 87.5, and speed does not grow.
				if(attack_flg){
					 rigidbody.velocity = new Vector3 (
								symbol * basicSpeedXY, 
								symbol * basicSpeedXY, 
								basicSpeedZ*(maxSpeed+5));
				}else{
					speedUpTimer += Time.deltaTime;
			
					//加速させる場合
					if (speedUpFlag && speedUpTimer >= speedUpTime) {
				
							// Every 1.5 s speed gains 0.3. From 1 it passes 30 after 97 steps
							// (30.1), about 145.5 s.
							speed = speed + 0.3f;
					
							if (speed < maxSpeed) {
									speedUpTimer = 0;
							} else if (speed > maxSpeed) {
									speedUpTimer = 0;
									speedUpFlag = false;
							}
					}
			
					// The highest threshold is checked first, so speed 10 sends 17. At speed 3 or
					// less no message is sent. The message is sent again every frame.
					if (speed > 28) {
							generator.SendMessage ("SetEnemyInterval", 45f);
					
					} else if (speed > 24) {
							generator.SendMessage ("SetEnemyInterval", 40f);
				
					} else if (speed > 21) {
							generator.SendMessage ("SetEnemyInterval", 35f);
				
					} else if (speed > 18) {
							generator.SendMessage ("SetEnemyInterval", 30f);
				
					} else if (speed > 15) {
							generator.SendMessage ("SetEnemyInterval", 25f);
				
					} else if (speed > 12) {
							generator.SendMessage ("SetEnemyInterval", 21f);
				
					} else if (speed > 9) {
							generator.SendMessage ("SetEnemyInterval", 17f);
				
					} else if (speed > 6) {
							generator.SendMessage ("SetEnemyInterval", 13f);
				
					} else if (speed > 3) {
							generator.SendMessage ("SetEnemyInterval", 10f);
					}
			
					// The Z speed is 2.5 * speed: 2.5 at the start and about 75 at the cap.
					rigidbody.velocity = new Vector3 (
								symbol * basicSpeedXY, 
								symbol * basicSpeedXY, 
								basicSpeedZ*speed);
				}
		}
	
		//通常時の移動スピードを設定するメソッド
		private void setBasicSpeed ()
		{
				basicSpeedXY = 0.8f;
				basicSpeedZ = 2.5f;
		}
		
		//攻撃タイムに入る時に使用するメソッド
		private void AttackMode(){
				// The coroutine is started by name, so the string must match the method name
				// attack.
				this.StartCoroutine("attack");
		}
		
		private IEnumerator attack(){
				// With both base speeds at zero, either velocity branch gives zero, so the camera
				// stops during the cut-in.
				basicSpeedXY = 0;
				basicSpeedZ = 0;
				gameObject.transform.FindChild("Attack").gameObject.active=true;
				cutinMan.active=true;
				cutinBack.active=true;
				
				// The textures depend on attackNo; for example, 2 loads cutin_chara2 and cutin2.
				Texture cutinManTexture = Resources.Load ("Textures/Play/cutin_chara"+AttackManager.attackNo.ToString()) as Texture;
				Texture cutinBackTexture = Resources.Load ("Textures/Play/cutin"+AttackManager.attackNo.ToString()) as Texture;
				
				cutinMan.renderer.material.mainTexture=cutinManTexture;
				cutinBack.renderer.material.mainTexture=cutinBackTexture;
				
				iTween.MoveTo (cutinMan, new Vector3 (-76.4f, -5, 4), 0.8f);
				audio.PlayOneShot(cutinClip);
				yield return new WaitForSeconds(1f);
				
				uiCamera.transform.SendMessage("RendaBtnActive");
				setBasicSpeed();
				cutinMan.active=false;
				cutinBack.active=false;
				syutyusen.active=true;
				// The attack lasts 1.5 s by default, 3 s for attackNo 2 and 5 s for attackNo 3.
				float attacktime = 1.5f;
				
				if(AttackManager.attackNo == 2){
					attacktime = 3f;
				}else if(AttackManager.attackNo == 3){
					attacktime = 5f;
				}
				
				attack_flg = true;
				yield return new WaitForSeconds(attacktime);
				attack_flg = false;
				
				//カットインをもともとの場所に戻す
				cutinMan.transform.position = new Vector3(-85.6f,-5,4);
				
				syutyusen.active = false;
				
				gameObject.transform.FindChild("Attack").SendMessage("FinishAttack");
				gameObject.transform.FindChild("MissCountWall").SendMessage("FinishAttack");
				uiCamera.transform.SendMessage("FinishAttack");
		}
}
