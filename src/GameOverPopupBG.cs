/*
 * Picks a random character index below App.charaClassNum, folded into 0–19 by %20. It stores a
 * share path made from that character's name and evolution stage in App.sharePath. The coroutine
 * then loads a fixed PNG from StreamingAssets through WWW and turns its bytes into the sprite. On
 * a load error it logs the error and leaves the sprite unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SylaRiaFramework;

public class GameOverPopupBG : MonoBehaviour {

	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	private SpriteRenderer sr;	// 画像

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Use this for initialization
	void Start () {
		// Spriteの取得
		sr = GetComponent<SpriteRenderer>();
		
		// The integer overload of Random.Range never returns its upper bound.
		int i = Random.Range(0, App.charaClassNum)%20 ;
		int charanum = (int)App.charaNum[i];
		int evo = 1;
		if(charanum >= App.charaEvoNumV2){
			evo = 2+1;
		}else{
			if(charanum >= App.charaEvoNumV1){
				evo = 1+1;
			}else{
				evo = 0+1;
			}
		
		}
		// D2 pads the stage to two digits, so stage 2 becomes "02" after the name.
		App.sharePath = string.Format("clear_{0}{1:D2}", App.charaName[i], evo);
		Debug.Log(Application.streamingAssetsPath + "/Image/clear_popup/clear_raion01.png");
		StartCoroutine(Init());
	}
	
	System.Collections.IEnumerator Init()
 	{
	  string url = "" + Application.streamingAssetsPath
	    + "/Image/clear_popup/clear_raion01.png";
	  using(WWW www = new WWW(url))
	  {
	    yield return www;
	    if (www.error != null) {
	      Debug.Log(www.error);
	      yield break;
	    }
	    sr.sprite = SylaRiaFramework.Util.ImageToSprite(
	    	www.bytes, SylaRiaFramework.Util.center);
	  }
	}
}
