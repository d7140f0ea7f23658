/*
 * On the result screen, saves this round's score as the new best when it beats the stored one and
 * shows the new-record object. It then displays the score as a number and counts visits so that
 * every third one calls an Android plugin.
 */
using UnityEngine;

public class Result : MonoBehaviour {
	
	//new recode 表示用
	public GameObject newRecord;
	
	// Use this for initialization
	void Start ()
	{
		// The default of 0 applies when no best has been saved, so any positive first score is a
		// record; a score equal to the best is not.
		int maxScore=PlayerPrefs.GetInt("MaxScore",0);
		//自分の得点が今までのハイスコアを超えている場合
		if(Score.score>maxScore){
			//ハイスコア更新
			PlayerPrefs.SetInt("MaxScore",Score.score);
			//new recode表示
			newRecord.active=true;
		}
		
		//動的数値表示
		DynamicNumber dynamicNumber = new DynamicNumber (
                new Vector3 (-1.15f, 0.4f, 0f), 
                new Vector3(0.13f,0.001f,0.18f), 
                Color.black, 
                "dynamicNumber");
		dynamicNumber.dispDynamicNumber(Score.score);
		
		//おすすめウォールページのアクセス確率
		int i = PlayerPrefs.GetInt("playCount",0);
		i++;
		// The count is raised before the test, so the dialog opens on visits 3, 6, 9 and so on;
		// resetting to 0 keeps the stored value in 0..2.
		if(i%3==0){
			AndroidJavaClass aidplugin=new AndroidJavaClass("com.uran.aidplugin.AidPlugin");
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			aidplugin.CallStatic("showDemandDialog",jo);
			PlayerPrefs.SetInt("playCount",0);
		}else{
			PlayerPrefs.SetInt("playCount",i);
		}
	}
}
