/*
 * Each frame, fills the localized "back_floor_mes" text with a floor number and turns %newline%
 * into line breaks.
 */
using UnityEngine;

using UnityEngine.UI;
using SylaRiaFramework;

public class GameOverBackStageButtonMes : MonoBehaviour {
	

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

	}

	void Update () {
		long floor = App.floor;
		// Floors ending in 1 show their own number; others show the floor below. Floors under 2
		// count as 2, so for example floor 15 shows 14.
		if(floor % 10 == 1){
			// 改行を加える
			uitext.text = string.Format(App.GetLang("back_floor_mes")
				, floor).Replace("%newline%",System.Environment.NewLine);
		}else{ 
			if(floor < 2){
				floor = 2;
			}
			// 改行を加える
			uitext.text = string.Format(App.GetLang("back_floor_mes")
				, floor - 1).Replace("%newline%",System.Environment.NewLine);
		}
	}
}
