/*
 * Static helpers that forward icon ad calls to an Android Java class over JNI, each resolving the
 * class and the current Unity activity per call. createAdIcon passes the class constants and the
 * layout arguments in a fixed order. setIconViewEnabled shows or hides a view by the id it was
 * created with.
 */
using UnityEngine;

public class ImobileIconController : MonoBehaviour {
	private const int publisherId = 0;   // placeholder
	private const int mediaId     = 0;   // placeholder

	public static void createAdIcon(int adIconViewId, int iconNumber, int adLayoutWidth, 
	                                int marginTop, int marginLeft, int marginRight, 
	                                int iconSize, int iconSpace, bool titleEnable) {
		
		AndroidJavaClass      imobileIconPlugin = new AndroidJavaClass ("com.garvolio.imoblieiconplugin.IconController");
		AndroidJavaClass      unityPlayer       = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"	);
		AndroidJavaObject     currentActivity   = unityPlayer.	
			GetStatic<AndroidJavaObject>("currentActivity"		);
		
		
		// Arguments are matched to the Java static method by position and type, so reordering them
		// or changing an int to another type stops the method from being found at run time. The
		// trailing false is a fixed final flag.
		imobileIconPlugin.CallStatic("createAdIcon",currentActivity,
		                             publisherId,
		                             mediaId,
		                             adIconViewId,
		                             iconNumber,
		                             adLayoutWidth,
		                             marginTop,
		                             marginLeft,
		                             marginRight,
		                             iconSize,
		                             iconSpace,
		                             titleEnable,
		                             false);
	}
	
	public static void setIconViewEnabled(int viewId, bool enable) {
		AndroidJavaClass      imobileIconPlugin = new AndroidJavaClass ("com.garvolio.imoblieiconplugin.IconController");
		AndroidJavaClass      unityPlayer       = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject     currentActivity   = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		
		imobileIconPlugin.CallStatic("enableAdIcon",currentActivity,viewId,enable);
	}
}
