/*
 * When the scene starts, sends the current score as text to an Android scoreboard plugin twice,
 * once through sendScore and once through sendHistoryScore.
 */
using UnityEngine;

public class SendScoreRanking : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				AndroidJavaClass scoreBoardPlugin = new AndroidJavaClass ("com.gogame.gamefeatscoreboardplugin.ScoreBoardAppPlugin");
				AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				// The running Unity activity is passed as the first argument of both plugin calls.
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
				scoreBoardPlugin.CallStatic ("sendScore", jo, "YOUR_APP_PACKAGE_NAME", Score.score.ToString ());
				scoreBoardPlugin.CallStatic ("sendHistoryScore", jo, "YOUR_APP_PACKAGE_NAME", Score.score.ToString ());
		
		}

}
