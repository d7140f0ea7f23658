/*
 * Runs on each enemy. On a hit it retags the enemy, raises the score and asks the generator for a
 * replacement through SendMessage. It then shows the Princess child in place of Body and Target,
 * plays the hit sound and destroys itself 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{
		//**************
		// ターゲットの
		//**************
		//間隔
		public float targetDispInterval;
		//間隔
		public float targetHiddenInterval;
	
		public AudioClip clipHit;
		
		private GameObject score;
		private GameObject enemyGenerator;
		private GameObject target;
		private GameObject body;
		private GameObject princess;
		
		private float time;	
		private float beforeTime;
		
		private float interval;
		
		private bool targetIntervalFlg=true;
	
		// Use this for initialization
		void Start ()
		{
				target = gameObject.transform.FindChild ("Target").gameObject;
				body = gameObject.transform.FindChild ("Body").gameObject;
				princess=gameObject.transform.FindChild("Princess").gameObject;
				princess.active=false;
				interval=targetDispInterval;
			
				score = GameObject.Find ("Score");
				enemyGenerator = GameObject.Find ("Generator");
		}
		
		// Update is called once per frame
		void Update ()
		{	
		}
		
		/// <summary>
		/// Retagging to hideEnemy keeps MissCountWallScript from taking a life for this enemy.
		/// </summary>
		private void HitEnemy(GameObject enemy)
		{
				enemy.transform.tag = "hideEnemy";
				score.SendMessage ("DispScore");
				enemyGenerator.SendMessage ("EnemyGenerate");
				this.StartCoroutine("hitEnemyCoroutine");
		}
		
		private IEnumerator hitEnemyCoroutine()
		{
				targetIntervalFlg=false;
				body.active=false;
				target.active=false;
				princess.active=true;
				audio.PlayOneShot(clipHit);
				// The delay lets the hit sound and the princess show before the object is
				// destroyed.
				yield return new WaitForSeconds(0.3f);
				Destroy(gameObject);
		}
}
