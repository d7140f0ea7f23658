/*
 * Runs the staged special attack. StartAttackMode raises attackNo, up to three, and messages the
 * camera and its miss-count wall. RendaBtnActive sets a click quota for that stage and shows it as
 * a red counter. Update counts clicks on RendaBtn through the UI camera ray. Reaching zero sets
 * nextAttack, so FinishAttack either starts the next stage or, after stage three, resets to zero,
 * spawns a life particle, refills lives and sends ReStartItem. If the quota was not met, it resets
 * at once. attackNo is static, so every instance shares it, and Start clears it.
 */
using UnityEngine;

public class AttackManager : MonoBehaviour {
	
	public Camera UICamera;
	
	//エネルギー3つゲットで開始されるボタン
	public GameObject attackBtn;
	public GameObject M_Camera;
	public GameObject attackWall;   //メインカメラにある物
	public GameObject renda;
	public GameObject rendaFinishParticle;
	public GameObject maxLifeParticle;
	private RaycastHit hit;
	private Ray ray;

	public static   int    attackNo = 0;             //必殺技の段階（0:まだ必殺技ワールドでない / 1:1段階目 / 2:2段階目 / 3:3段階目）
	private int    maxAttackNo      = 3;             //必殺技の最大段階
	private int    rendaCount       = 5;             //連打回数 
	private bool   nextAttack;                       //次の必殺技に変更する際のフラグ

	private DynamicNumber dynamicCount;              //連打用数字


	void Start() {
		attackNo = 0;
		nextAttack = false;
	}


	void Update() {
		ray = UICamera.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(ray, out hit, 100)) {
			if (hit.transform.gameObject.name.Equals("RendaBtn")) {
				if (Input.GetMouseButtonDown(0)) {
					rendaCount--;
					// The decrement comes before this check, so with a quota of 6 the sixth click
					// shows 0 and runs the finish below. Later clicks make the count negative and
					// redraw nothing.
					if(rendaCount >= 0){
						dynamicCount.dynamicNumberAllDestroy("dynamicCount");
						dynamicCount.dispDynamicNumberInstant(rendaCount);
					}

					//連打終了
					if(rendaCount == 0){
						// Spawns at the same position the counter is drawn at.
						Instantiate(rendaFinishParticle
						            ,new Vector3(-76f, -6.2f, 4.25f)
						            ,Quaternion.identity);
						nextAttack = true;
						renda.SetActiveRecursively(false);
						dynamicCount.dynamicNumberAllDestroy("dynamicCount");
					}
				}
			}
		}
	}


	/// <summary>
	/// ａｔｔａｃｋ　ｍｏｄｅ開始。
	/// </summary>
	void StartAttackMode () {
		//返却時の為に、ローカルのパーティクルは削除しておく（2014/01/05）
		destroyParticle();

		//必殺技ワールド開始
		if(maxAttackNo > attackNo){
			// Capped at maxAttackNo, so a call at stage 3 keeps 3.
			attackNo ++;
		}
		//ミスカウントの壁開始
		M_Camera.transform.FindChild("MissCountWall").SendMessage("StartAttack");
		M_Camera.transform.SendMessage("AttackMode");

	}

	
	//連打ボタンActive
	void RendaBtnActive () {
		
		// Stage 1 needs 6 clicks, stage 2 needs 17 and stage 3 needs 32. Any other attackNo keeps
		// the previous rendaCount.
		if(attackNo == 1){
			rendaCount = 6;
		}else if(attackNo == 2){
			rendaCount = 17;
		}else if(attackNo == 3){
			rendaCount = 32;	
		}
		
		renda.SetActiveRecursively(true);
		
		//ダイナミック数値
		dynamicCount = new DynamicNumber(
			 new Vector3( -76f, -6.2f, 4.25f)
			,new Vector3(0.0775f, 0.001f, 0.0775f)
			,Color.red
			,"dynamicCount"
		);
		dynamicCount.dispDynamicNumberInstant(rendaCount);
	}

	//壁攻撃終了
	void FinishAttack() {
		renda.SetActiveRecursively(false);

		//３段階目終了
		if (nextAttack) {
			nextAttack = false;

			//通常モードへ変更する為の設定
			if(maxAttackNo == attackNo){
				attackNo = 0;
		        Instantiate(maxLifeParticle ,new Vector3(-80f, -5.27f, 2.78f) ,Quaternion.identity);
				transform.gameObject.transform.FindChild("Lifes").SendMessage("MaxLifeGenerate");
				gameObject.SendMessage("ReStartItem");
			}else{
				// StartAttackMode moves attackNo up one, for example from 1 to 2, so the next
				// RendaBtnActive sets the larger quota.
				StartAttackMode();
			}
		}else{
			// Quota not met when the attack ended: everything returns to stage zero and the drop
			// items restart.
			attackNo = 0;
			rendaCount = 0;
			dynamicCount.dynamicNumberAllDestroy("dynamicCount");
			gameObject.SendMessage("ReStartItem");
		}
	}
	
	/// <summary>
	/// Removes every object tagged RendaParticle or LifeParticle, including ones spawned by earlier
	/// finishes.
	/// </summary>
	private void destroyParticle(){
		GameObject[] destRendaObj  = GameObject.FindGameObjectsWithTag("RendaParticle");
		for (int i=0; destRendaObj.Length > i; i++) {
			Destroy(destRendaObj[i]);
		}

		GameObject[] destLightObj  = GameObject.FindGameObjectsWithTag("LifeParticle");
		for(int i=0; destLightObj.Length > i; i++) {
			Destroy(destLightObj[i]);
		}
	}
}
