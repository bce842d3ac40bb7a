/*
 * Every 0.2 seconds, writes the friend's current and maximum HP as "current/max" through
 * Calc.FormatDoubleUnit, from a coroutine started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using SylaRiaFramework;

public class FriendHPText : MonoBehaviour {

	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	private Text uitext;		// uitext

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Use this for initialization
	void Start () {
		uitext = GetComponent<Text>();

		StartCoroutine(IUpdate());
	}

	IEnumerator IUpdate () {
		while(true){
			uitext.text = "" + Calc.FormatDoubleUnit(App.friendHP,false) + "/" + Calc.FormatDoubleUnit(App.FriendMAXHP,false);
			
			// コルーチン処理
			yield return new WaitForSeconds(0.2f);
		}
	}
}
