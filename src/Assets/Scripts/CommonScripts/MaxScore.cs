/*
 * Shows the best score saved under the MaxScore PlayerPrefs key, or 0 if none is stored, once at
 * start as a black DynamicNumber at a fixed spot.
 */
using UnityEngine;

public class MaxScore : MonoBehaviour
{
	
		// Use this for initialization
		void Start ()
		{
				//過去最高得点の取得
				int maxScore = PlayerPrefs.GetInt ("MaxScore", 0);
		
				//動的数値表示
				DynamicNumber dynamicNumber = 
                        new DynamicNumber ( 
                            new Vector3 (-0.27f, 5.71f, 0f),
            			    new Vector3 (0.041f, 0.001f, 0.0568f), 
                            Color.black,
                            "dynamicNumber");
				
                dynamicNumber.dispDynamicNumber (maxScore);
	
		}
}
