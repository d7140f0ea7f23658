/*
 * Spawns random enemy prefabs under enemyFolder, each one enemyInterval further along z than the
 * last, in one of five x lanes. Start creates five, and Enemy and WallDestroy request more through
 * SendMessage.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
		public GameObject[] enemies;
		public GameObject enemyFolder;
		
		private float enemyPosition;
		private int initEnemySu = 5;
	
		//敵の出現間隔
		private float enemyInterval=8f;
		
		//出現場所の数
		private int positionSu=5;
	
		void Start ()
		{
				for (int i=0; i<initEnemySu; i++) {
						EnemyGenerate ();
				}
		}
		
		private void EnemyGenerate ()
		{
				// enemyPosition starts at 0, so the first five enemies sit at z 8, 16, 24, 32 and
				// 40; a new interval affects only later spawns.
				enemyPosition = enemyPosition + enemyInterval;
				int enemyId = Random.Range (0, enemies.Length);
				GameObject e = 
						Instantiate (enemies [enemyId], 
				           			new Vector3 (
										getPositionX(), 
										-3.6f, 
				           				enemyPosition), 
				           			Quaternion.identity)
						as GameObject;
			
				e.transform.parent = enemyFolder.transform;
		}
	
		//敵の出現間隔を変更
		private void SetEnemyInterval(float interval)
		{
				enemyInterval=interval;
		}
		
		//敵の出現位置をランダムに取得
		private float getPositionX()
		{
				float pos=0;
				// Integer Random.Range excludes its max, so this picks lane 0 to 4, lanes 2 apart
				// from -0.3 to 7.7.
				int i = Random.Range (0, positionSu);
				
				switch(i)
				{
						case 0:
						pos=-0.3f;
						break;
						
						case 1:
						pos=1.7f;
						break;
						
						case 2:
						pos=3.7f;
						break;
						
						case 3:
						pos=5.7f;
						break;
						
						case 4:
						pos=7.7f;
						break;
				}
				return pos;
		}
}
