/*
 * Draws an integer as a row of digit objects laid out right to left from a set position. Each
 * digit is a prefab instance given a digit material loaded from resources. dispDynamicNumber
 * caches one object per digit index and reuses it on later calls. dispDynamicNumberInstant creates
 * new objects on every call. dynamicNumberAllDestroy removes objects by tag, which is why every
 * digit receives the given tag.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 動的な数字オブジェクトの生成
/// </summary>
public class DynamicNumber : MonoBehaviour {
	private Vector3 numberPosition;
	private Vector3 numberScale;
	private Color   numberColor;
	private string  numberTag;
	/// <summary>
	/// Maps a digit index held as a string, with "0" for the ones digit, to the object created for
	/// that index.
	/// </summary>
	private Hashtable numberTable ;

	/// <summary>
	/// DynamicNumber コンストラクタ
	/// </summary>
	/// <param name="position">Vector3 数字位置</param>
	/// <param name="scale">Vector3 数字の大きさ</param>
	/// <param name="color">数字の色</param>
	/// <param name="tag">string タグ（一括削除用）</param>
	public DynamicNumber(Vector3 position, Vector3 scale, Color color, string tag){
		numberPosition = position;
		numberScale    = scale;
		numberColor    = color;
		numberTag      = tag;
		numberTable    = new Hashtable();
	}

	/// <summary>
	/// 数字の位置をセットする
	/// </summary>
	/// <param name="position">Vector3</param>
	public void setNumberPosition(Vector3 position){
		numberPosition  = position;
	}

	/// <summary>
	/// 数字の大きさをセットする
	/// </summary>
	/// <param name="scale">Vector3</param>
	public void setNumberScalse(Vector3 scale){
		numberScale     = scale;
	}

	/// <summary>
	/// 数字の色をセットする
	/// </summary>
	/// <param name="color">Color</param>
	public void setNumberColor(Color color){
		numberColor     = color;
	}


	/// <summary>
	/// 数字オブジェクトを表示する
	/// </summary>
	/// <param name="score">数字オブジェクトに渡す数字</param>
	public void dispDynamicNumber(int score){
		
		string scr = score.ToString();
		int scrLen = scr.Length;
		
		for (int i=0; i<scrLen; i++) {
			
			// Extracts the digit at index i. For score 472 and i 1, 472 % 100 = 72 and 72 / 10 =
			// 7.2, which is floored below to give material "number7".
			float num = score % Mathf.Pow(10, i+1) / Mathf.Pow(10, i) ;
			Material keta = Resources.Load ("Materials/DynamicNumber/number"+ Mathf.Floor(num)) as Material;
			// The colour is set on the material asset loaded from resources, which every object
			// given that same material shares.
			keta.color =  numberColor;
			GameObject keyObj  =(GameObject)numberTable[i.ToString()];
				
			// A cached object keeps the position it was created at, so setNumberPosition only
			// moves digits created after it is called.
			if(keyObj == null){
				GameObject numberObj = Resources.Load("Prefab/number")as GameObject;	
					
				// Each higher digit sits numberScale.x*10 further left, so a scale x of 0.1 spaces
				// the digits 1 unit apart.
				float posi =  numberPosition.x - numberScale.x*10 * i;
				keyObj = Instantiate(
					numberObj, 
					new Vector3(posi, numberPosition.y, numberPosition.z),
					Quaternion.Euler(90, 180, 0)) as GameObject;
				
				numberTable.Add (i.ToString(), keyObj);
			}	

			keyObj.renderer.material = keta;
			keyObj.transform.localScale = numberScale;
			keyObj.tag	 = numberTag;
		}
	}

	/// <summary>
	/// 数字オブジェクトを表示する(位置音補間なし)
	/// </summary>
	/// <param name="score">数字オブジェクトに渡す数字</param>
	public void dispDynamicNumberInstant(int score){
		string scr = score.ToString();
		int scrLen = scr.Length;
		
		for (int i=0; i<scrLen; i++) {
			
			float num = score % Mathf.Pow(10, i+1) / Mathf.Pow(10, i) ;
			Material keta = Resources.Load ("Materials/DynamicNumber/number"+ Mathf.Floor(num)) as Material;
			keta.color =  numberColor;
			GameObject numberObj = Resources.Load("Prefab/number")as GameObject;	
				
			float posi =  numberPosition.x - numberScale.x*10 * i;
				// No reference is kept, so each call adds a new set of objects that only removal
				// by tag clears.
				GameObject keyObj = Instantiate(
				numberObj, 
					new Vector3(posi, numberPosition.y, numberPosition.z),
					Quaternion.Euler(90, 180, 0)) as GameObject;
				
			keyObj.transform.localScale = numberScale;
			keyObj.renderer.material = keta;
			keyObj.tag	 = numberTag;
		}
	}

	/// <summary>
	/// 動的オブジェクトを全て破壊する
	/// </summary>
	/// <param name="tag">タグ名 </param>
	public void dynamicNumberAllDestroy (string tag){
		if(GameObject.FindGameObjectsWithTag(tag) != null){
		    GameObject[] obj = GameObject.FindGameObjectsWithTag(tag);
			for(int i=0; obj.Length > i; i++){
				Destroy(obj[i]);
			}
		}
	}
}
