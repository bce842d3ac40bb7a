/*
 * Fills a continue-button label with localized text showing continue cost, floor and chip count,
 * hiding the button on some floors.
 */
using UnityEngine;

using UnityEngine.UI;
using System;
using SylaRiaFramework;

public class GameOverContinueStageButtonMes : MonoBehaviour {
	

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
		// 10Fの場合はボタンごと非表示にする。
		if(App.floor % 10 == 1){
			// Hides the grandparent object on floors such as 1, 11 or 21, where floor % 10 is 1.
			transform.parent.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Rebuilds the message every frame, so chip changes show at once.
	/// </summary>
	void Update () {
		long floor = App.floor;
		if(floor < 2){
			floor = 2;
		}
		// 改行を加える
		uitext.text = String.Format(App.GetLang("continue_mes"),
			App.GetLang("continue_cost"),
			App.floor,
			User.chip)
				.Replace("%newline%",System.Environment.NewLine);
	}
}
