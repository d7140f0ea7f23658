/*
 * Chooses one of four game-over backgrounds from two tests: whether Score.score beats the stored
 * "MaxScore", and whether the tagged background is the 4s plane. It then loads the Result scene
 * after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {
	private	bool newRecordFlg;
	private Texture backTexture;
	
	void  Start (){
		// The stored best is only read and compared here, never written.
		int maxScore = PlayerPrefs.GetInt("MaxScore", 0);
		if(Score.score > maxScore){
			newRecordFlg = true;
		}
		
		GameObject plane = GameObject.FindWithTag("bgplane").gameObject;
		if(plane.name.Equals("BgPlane4s")){
			if(newRecordFlg){
				backTexture = Resources.Load ("Textures/GameOver/owari1_4s")as Texture;
			}else{
				backTexture = Resources.Load ("Textures/GameOver/owari2_4s")as Texture;
			}
		}else{
			if(newRecordFlg){
				backTexture = Resources.Load ("Textures/GameOver/owari1")as Texture;
			}else{
				backTexture = Resources.Load ("Textures/GameOver/owari2")as Texture;
			}
		}
		plane.renderer.material.mainTexture = backTexture; 
		
		StartCoroutine("nextLevel");
	}

	IEnumerator nextLevel(){
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("Result");
	}
}
