/*
 * Spawns a hidden life drop and alternates it between 3 seconds hidden and 1 second shown.
 * SetTimeFlg, sent when the energy meter fills, freezes this cycle and hides the drop. ReStartItem
 * resumes it, continuing from the remaining timer value.
 */
using UnityEngine;

public class DropLifeManager : MonoBehaviour {
	
	public GameObject dropLifePrefab;
	private GameObject dropLifeObj;
	private float    timer;
	private bool     dropLife_Flg;
	private bool     timerStopFlg;
	
	private float  dropLifeHideTime   = 3f;   // エネルギー消えるまでの時間
	private float  dropLifeActiveTime = 1f;   // エネルギー景気後等までの時間
	
	// Use this for initialization
	void Start () {
		setTimer();
		dropLifeObj = Instantiate(dropLifePrefab, new Vector3(-80f, -6.84f, 4.24f), Quaternion.Euler(90, 180, 0)) as GameObject;
		dropLifeObj.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (timerStopFlg) {
			return;
		}
		
		timer -= Time.deltaTime;
		if (timer <= 0) {
			if(dropLife_Flg){
				dropLife_Flg = false;
				if(dropLifeObj.renderer.isVisible){
					dropLifeObj.renderer.enabled = false;
				}
			}else{
				dropLife_Flg = true;
				dropLifeObj.renderer.enabled = true;
			}
			setTimer();
		}
	}
	
	/// <summary>
	/// Either flag value hides a visible drop. Passing false resumes the cycle without waiting for
	/// ReStartItem.
	/// </summary>
	private void SetTimeFlg(bool flg){
			timerStopFlg = flg;
		if(dropLifeObj.renderer.isVisible){
			dropLifeObj.renderer.enabled = false;
		}
	}
	
	private void  setTimer(){
		if(dropLife_Flg){
			timer = dropLifeActiveTime;
		}else{
			timer = dropLifeHideTime;
		}
	}
	
	private void  ReStartItem(){
		timerStopFlg = false;
	}
}
