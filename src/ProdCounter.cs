using UnityEngine;
using SylaRiaFramework;

public class ProdCounter : MonoBehaviour {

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
		tm.text = string.Format("棋力\u3000{0:N}" , Calc.FormatTripleUnit(App.prod));
	}
}
