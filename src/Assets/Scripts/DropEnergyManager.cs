/*
 * Spawns one hidden energy drop and toggles its visibility on a timer: hidden for 4 seconds, then
 * shown for 1, repeating. Each EnergyCounter call advances a meter texture, mater1 to mater3. At
 * three, the timer halts and SetTimeFlg(true) and StartAttackMode are sent to this object;
 * DropLifeManager and AttackManager define methods with those names. ReStartItem puts the meter
 * back to mater0 and resumes the timer.
 */
using UnityEngine;

public class DropEnergyManager : MonoBehaviour {
	public GameObject dropPrefab;
	public GameObject energyMater;
	private GameObject dropObj;
	private float timer;
	private bool timerStopFlg;
	private bool drop_Flg;
	private int  energyCount;
	
	private float dropHideTime   = 4f;   // エネルギー消えるまでの時間
	private float dropActiveTime = 1f;   // エネルギー景気後等までの時間
	
	private int   maxEnergy      = 3;    // エネルギーの最大数
	
	// Use this for initialization
	void Start () {
		setTimer();
		dropObj = Instantiate(dropPrefab, new Vector3(-76.2f, -6.84f, 4.24f), Quaternion.Euler(90, 180, 0)) as GameObject;
		dropObj.renderer.enabled = false ;
	}
	
	// Update is called once per frame
	void Update () {
		if (timerStopFlg) {
			return;
		}
		
		timer -= Time.deltaTime;
		if (timer <= 0) {
			if(drop_Flg){
				drop_Flg = false;
				if(dropObj.renderer.isVisible){
					dropObj.renderer.enabled = false;
				}
			}else{
				drop_Flg = true;
				dropObj.renderer.enabled = true;
			}
			setTimer();
		}
	}
	
	/// <summary>
	/// drop_Flg holds the state just entered, so after the drop is shown the next wait is 1 second.
	/// </summary>
	private void setTimer(){
		if(drop_Flg){
			timer = dropActiveTime;
		}else{
			timer = dropHideTime;
		}
	}
	
	private void  EnergyCounter(){
		// Calls past the maximum are ignored, so the meter never loads beyond mater3.
		if(energyCount >= maxEnergy){
			return;
		}
		
		energyCount ++;
		Texture mater  = Resources.Load("Textures/Play/mater"+energyCount) as Texture;
		energyMater.renderer.material.mainTexture  = mater;
		
		if(energyCount == maxEnergy){
			timerStopFlg = true;
			gameObject.SendMessage("SetTimeFlg",true);
			gameObject.SendMessage("StartAttackMode");
		}
	}
	
	private void  ReStartItem(){
		Texture mater  = Resources.Load("Textures/Play/mater0") as Texture;
		energyMater.renderer.material.mainTexture  = mater;
		timerStopFlg = false;
		energyCount = 0;
	}
}
