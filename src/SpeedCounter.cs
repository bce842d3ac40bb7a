/*
 * Each frame, unless App.isLoadingAnim is set, writes the production speed through a localized
 * format. When App.prodBoostSpeed is above 1, it uses "speedmeter_boost" and also shows the boost
 * value.
 */
using UnityEngine;
using SylaRiaFramework;

public class SpeedCounter : MonoBehaviour {

	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	private TextMesh tm;

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Use this for initialization
	void Start () {
		
		// Spriteの取得
		tm = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		// App.isLoadingAnimフラグによって処理を変更
		if(App.isLoadingAnim){
			return;
		}
		if(App.prodBoostSpeed > 1){
			tm.text = string.Format(App.GetLang("speedmeter_boost") , Calc.FormatDoubleUnit(App.prodSpeed, false), Calc.FormatDoubleUnit(App.prodBoostSpeed, true));
		}else{
			tm.text = string.Format(App.GetLang("speedmeter") , Calc.FormatDoubleUnit(App.prodSpeed, false));
		}
	}
}
