/*
 * Shows or hides the buy button for the character open in the popup. It caches that character's
 * count from App.charaNum and redraws only when the count changes. A count of -1 makes the sprite
 * fully transparent and turns off the collider so the button cannot be clicked; any other count
 * shows it opaque and clickable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SylaRiaFramework;

public class CharaButtonBuy : MonoBehaviour {

	//----------------------------------------------
	// フィールド
	//----------------------------------------------
	
	private SpriteRenderer sr;	// 画像
	private BoxCollider2D bc;	// Box2Dコンポーネント
	private int num;

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Use this for initialization
	void Start () {
		// Spriteの取得
		sr = GetComponent<SpriteRenderer>();
		bc = GetComponent<BoxCollider2D>();
		num = App.charaNum[App.selectPopupCharaID];
		UpdateBuyButton();
	}
	
	// Update is called once per frame
	void Update () {
		// The count is compared each frame, so a purchase made elsewhere updates the button on the
		// next frame.
		if(num == App.charaNum[App.selectPopupCharaID]){
			return;
		}
		num = App.charaNum[App.selectPopupCharaID];
		UpdateBuyButton();
	}

	// ボタンの見た目を更新する
	void UpdateBuyButton(){
		if(App.charaNum[App.selectPopupCharaID] == -1){
			sr.sprite = Resources.Load<Sprite>("Image/UI/bt_buy");
			sr.color = new Color(0f,0f,0f,0f);
			bc.enabled = false;
		}else{
			sr.sprite = Resources.Load<Sprite>("Image/UI/bt_buy");
			sr.color = new Color(1f,1f,1f,1f);
			bc.enabled = true;
		}
	}
}
