/*
 * Keeps life icons as children named life1, life2 and so on, stacked downward. It starts with
 * three, caps at six, and loads GameOver when the last is removed.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour
{
		//現在のライフ数
		private int currentLifeSu;
		//初期ライフ数
		private int initLife = 3;
		//最大ライフ数
		private int maxLife = 6;
    	//最初のライフの位置
		private float firstLifePositionY = -3.66f;
		//ライフとライフ間のスペース
		private float lifeInterval = 0.65f;
		
		public GameObject life;
		
		void Start ()
		{
				for (int i=0; i<initLife; i++) {
						generateLife ();
				}
		
		}
	
		//ライフ数の増加
		private void LifeGenerate ()
		{
				if (currentLifeSu < maxLife) {
						generateLife ();
				}
		}

		//全快
		private void MaxLifeGenerate ()
		{
				for (int i=currentLifeSu; i<maxLife; i++) {
						generateLife ();
				}
		}
		
		//ライフ数の減少
		private void LifeDecrease ()
		{
				// The newest icon carries the current count in its name, so lives go from the
				// bottom of the stack.
				GameObject l = this.gameObject.transform.FindChild (getLifeName ()).gameObject;
				Destroy (l);
				currentLifeSu--;
			
				if (currentLifeSu == 0) {
						Application.LoadLevel("GameOver");
				}
			
		}
		
		private void generateLife ()
		{
				// Each icon sits 0.65 below the previous one: counts 0, 1 and 2 give y -3.66,
				// -4.31 and -4.96.
				float posY=firstLifePositionY-lifeInterval*currentLifeSu;
				GameObject l = (Instantiate (life, new Vector3 (-81.87f, posY, 4.25f), 
                                            Quaternion.Euler (90, 180f, 0)) as GameObject);
				l.transform.parent = gameObject.transform;
				currentLifeSu ++;
				// Named after the increment, so the first icon is life1.
				l.transform.name=getLifeName();
		}
		
		//ライフの名前を取得する
		private string getLifeName(){
			//例）life3
			return "life" + currentLifeSu.ToString();
		}
}
