/*
 * Writes the enemy's HP over its maximum HP every 0.2 seconds, formatted by Calc.FormatDoubleUnit.
 * The coroutine is started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using SylaRiaFramework;

public class EnemyHPText : MonoBehaviour {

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
		// Cleared first; the coroutine fills the text on its first step, before any wait.
		uitext.text = "";

		StartCoroutine(IUpdate());
	}

	IEnumerator IUpdate () {
		while(true){
			uitext.text = "" + Calc.FormatDoubleUnit(App.enemyHP,false) + "/" + Calc.FormatDoubleUnit(App.EnemyMAXHP,false);
			
			// コルーチン処理
			yield return new WaitForSeconds(0.2f);
		}
	}
}
