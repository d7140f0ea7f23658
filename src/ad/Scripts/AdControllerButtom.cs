/*
 * Hands the inspector-set ad settings to AdBannerObserver.Initialize once at start.
 */
using UnityEngine;

public class AdControllerButtom : MonoBehaviour {
	public string mediaId;
	public int spotId;
	public float rotationTime;

	// Use this for initialization
	void Start () {
		AdBannerObserver.Initialize(mediaId, spotId, rotationTime);
	}
}
