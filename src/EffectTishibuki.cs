/*
 * Limits how many of these effects exist at once with a static counter. AnimEnd lowers the counter
 * and destroys the object.
 */
using UnityEngine;

public class EffectTishibuki : MonoBehaviour {

	//----------------------------------------------
	// メソッド
	//----------------------------------------------


	// 出力されてる数
	private static int tishibukiCnt = 0;
	// Use this for initialization
	void Start () {
		// The check is against more than 10, so up to 11 can be live.
		if(tishibukiCnt > 10){
			Destroy(this.gameObject);
			return;
		}
		tishibukiCnt++;
	}

	//------------------------------------------
	// アニメーション終了
	//------------------------------------------
	private void AnimEnd(){
		// 出力されてる数を減らして消滅
		tishibukiCnt--;
		Destroy(this.gameObject);
	}
}
