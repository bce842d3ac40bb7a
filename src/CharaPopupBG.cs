/*
 * Animates the popup character's sprite every frame. Anim advances animCnt and then loads a
 * Resources path built from the character's name, evolution stage, animation mode and one letter
 * of App.charaStatus. The public ChangeSprite methods only set animMode (1, 3 or 2), and the next
 * Anim call switches rows.
 */
using UnityEngine;
using SylaRiaFramework;

public class CharaPopupBG : MonoBehaviour {

	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	private int charanum;
	private int animCnt = 0;	
	private SpriteRenderer sr;	// 画像
	private string nowEvo = "";
	private int id;
	private string mode = "";
	private int animMode = 1;
	private static int animChangeCnt = 10;
	private string nowSprite = "";

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Use this for initialization
	void Start () {
		// Spriteの取得
		sr = GetComponent<SpriteRenderer>();

		id = App.selectPopupCharaID;
		Debug.Log("selectPopupCharaID:" + id);
		mode = App.selectPopupCharaMode;
		animMode = 1;
	}

	// Update is called once per frame
	void Update () {
		Anim();
	}

	void ChangeSprite(string key){
		int evo = 1;
		// For ids below 20, evo is 3 once the count reaches App.charaEvoNumV2, 2 once it reaches
		// App.charaEvoNumV1, and 1 otherwise; ids 20 and up stay at 1.
		if(id < 20){
			if(App.charaNum[id] >= App.charaEvoNumV2){
				evo = 3;
			}else{
				if(App.charaNum[id] >= App.charaEvoNumV1){
					evo = 2;
				}else{
					evo = 1;
				}
				
			}
		}
		key = string.Format(key,
			id+1,
			App.charaName[id % 25],
			evo,
			animMode,
			App.charaStatus[id, animMode-1].Substring(animCnt/animChangeCnt,1));
		// Skips Resources.Load when the built path equals the one already shown.
		if(nowSprite == key){
			return;
		}
		nowSprite = key;

		// Spriteの取得
		if(sr == null){
			sr = transform.GetComponent<SpriteRenderer>();
		}

		if(sr != null){
			sr.sprite = Resources.Load<Sprite>(key);
		}
	}

	public void ChangeSpriteAttack(){
		animMode = 3;
	}

	public void ChangeSpriteWalk(){
		animMode = 1;
	}

	public void ChangeSpriteDestroy(){
		animMode = 2;
	}

	private void Anim () {
		// Spriteの変更
		animCnt++;
		// Wraps at the row length times 10, so a 4-letter status string loops every 40 frames and
		// the Substring index stays in range.
		if(animCnt >= App.charaStatus[id, animMode-1].Length * animChangeCnt){
			animCnt = 0;
		}
	
		ChangeSprite("Image/chara/{1}{2:D2}_{3:D2}_{4}");
	}

}
