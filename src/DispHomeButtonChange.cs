using UnityEngine;
using SylaRiaFramework;

public class DispHomeButtonChange : MonoBehaviour {
	// シーン開始時に、ルート直下の左のボタンを指定した方に変更する

	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	public Sprite[] sprites = new Sprite[2];

	private SpriteRenderer sr;	// 画像
	
	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	// Use this for initialization
	void Start () {
		// Spriteの取得
		sr = GetComponent<SpriteRenderer>();
	}
	// Update is called once per frame
	void Update () {
		if(App.sceneName == "HomeScene"){
			sr.sprite = sprites[1];
		}else{
			sr.sprite = sprites[1];
		}
	}
}
