/*
 * Holds the running score and redraws it through DynamicNumber; each DispScore message adds one.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
		public static int score = 0;
		
		private DynamicNumber dynamicNumber;
	
		void Start ()
		{
				// Static fields survive scene reloads, so the score is reset here.
				score = 0;
				dynamicNumber = new DynamicNumber (new Vector3 (-74.2f, -4.2f, 4.25f), new Vector3 (0.042f, 0.001f, 0.042f), Color.black, "dynamicNumber");
				dynamicNumber.dispDynamicNumber (score);
		}
	
		//敵を倒したときにスコア＋１
		private void DispScore ()
		{
				score++;
				dynamicNumber.dispDynamicNumber(score);
		}

}
