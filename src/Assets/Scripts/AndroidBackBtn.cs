/*
 * Drives an Android ad plugin over JNI across the app's lifecycle. Awake creates the preload, and
 * Update asks the plugin to show its exit dialog while Home, Escape or Menu is held. Pausing stops
 * preloading, resuming restarts it, and quitting stops it. Every handler looks up the plugin class
 * and the current Unity activity afresh, so no state is kept between calls.
 */
using UnityEngine;

public class AndroidBackBtn : MonoBehaviour {
	void Awake () {

		//初期化
		AndroidJavaClass	aidplugin		=	new	AndroidJavaClass ("com.garvolio.aidplugin.AidPlugin");
		AndroidJavaClass 	unityPlayer		=	new	AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject 	currentActivity	=	unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		//プレロード作成
		aidplugin.CallStatic("createAid",currentActivity, "YOUR_AID_MEDIA_CODE");
	}

	void Update () {
		// Input.GetKey is true on every frame a key is held, so the call below repeats on each
		// such frame rather than once per press.
		if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu)) {

			//初期化
			AndroidJavaClass	aidplugin		=	new	AndroidJavaClass ("com.garvolio.aidplugin.AidPlugin");
			AndroidJavaClass 	unityPlayer		=	new	AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject 	currentActivity	=	unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			//プレロードが存在する場合は、プレロード広告表示を開始する。
			//プレロードが存在しない場合は、ゲームを終了する。
			aidplugin.CallStatic("showExitDialog",currentActivity);			
		}
	}

	/// <summary>
	/// Unity passes true when the app goes to the background and false when it returns, so
	/// preloading is stopped and restarted to match.
	/// </summary>
	void OnApplicationPause(bool pause) {
		//ポーズ状態の監視
		if (pause) {

			//初期化
			AndroidJavaClass	aidplugin		=	new	AndroidJavaClass ("com.garvolio.aidplugin.AidPlugin");
			AndroidJavaClass 	unityPlayer		=	new	AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject 	currentActivity	=	unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			//AID停止
			aidplugin.CallStatic("stopPreloading",currentActivity);

		} else {

			//初期化
			AndroidJavaClass	aidplugin		=	new	AndroidJavaClass ("com.garvolio.aidplugin.AidPlugin");
			AndroidJavaClass 	unityPlayer		=	new	AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject 	currentActivity	=	unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			//AID開始
			aidplugin.CallStatic("startPreloading",currentActivity);

		}
	}

	void OnApplicationQuit () {

		//初期化
		AndroidJavaClass	aidplugin		=	new	AndroidJavaClass ("com.garvolio.aidplugin.AidPlugin");
		AndroidJavaClass 	unityPlayer		=	new	AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject 	currentActivity	=	unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		//AID終了
		aidplugin.CallStatic("stopPreloading",currentActivity);

	}
}
