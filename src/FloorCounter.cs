/*
 * Shows App.floor as three digit sprites on child SpriteRenderers named "100", "10" and "1". It
 * redraws only when the floor changes. Init builds the name map and loads digit sprites 0–9 on the
 * first redraw, and returns at once after that.
 */
using System.Collections.Generic;
using UnityEngine;
using SylaRiaFramework;

public class FloorCounter : MonoBehaviour {

	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	private long floor;

	// 3桁の数字を作る
	private Dictionary<string, SpriteRenderer> sr;
	private Sprite[] sprite;
	

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Use this for initialization
	void Start () {
		floor = App.floor;
		UpdateFloorCount();
	}
	
	// Update is called once per frame
	void Update () {

		if(floor == App.floor){
			return;
		}
		floor = App.floor;
		UpdateFloorCount();
	}

	void Init(){
		// 一度呼ぶだけ
		if(sr != null){
			return;
		}
		// srを割り当てる
		sr = new Dictionary<string, SpriteRenderer>();
		foreach (Transform child in transform)
		{
			//ここで子要素の名前のリストを作成
			sr.Add(child.gameObject.name, child.gameObject.GetComponent<SpriteRenderer>());
		}

		// spriteを割り当てる
		sprite = new Sprite[10];
		sprite[0] = Resources.Load<Sprite>("Image/UI/0");
		sprite[1] = Resources.Load<Sprite>("Image/UI/1");
		sprite[2] = Resources.Load<Sprite>("Image/UI/2");
		sprite[3] = Resources.Load<Sprite>("Image/UI/3");
		sprite[4] = Resources.Load<Sprite>("Image/UI/4");
		sprite[5] = Resources.Load<Sprite>("Image/UI/5");
		sprite[6] = Resources.Load<Sprite>("Image/UI/6");
		sprite[7] = Resources.Load<Sprite>("Image/UI/7");
		sprite[8] = Resources.Load<Sprite>("Image/UI/8");
		sprite[9] = Resources.Load<Sprite>("Image/UI/9");
	}

	void UpdateFloorCount(){
		Init();
		// 数値を桁にわける
		long f1 = (floor / 100) % 10;
		// Floor 345 gives digits 3, 4, 5. Only the last three digits appear, so floor 1234 shows
		// 2, 3, 4.
		long f2 = ((floor - (f1 * 100)) / 10) % 10;
		long f3 = (floor) % 10;
		
		// それぞれのスプライトレンダラーに反映する
		sr["100"].sprite = sprite[f1];
		sr["10"].sprite = sprite[f2];
		sr["1"].sprite = sprite[f3];
	}
}
