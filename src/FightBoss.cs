/*
 * Toggles between lowering the floor and restoring it, using state kept in App. A click with
 * App.isNegativeFeedBack false saves the floor in App.stopFloor and steps one floor down. The next
 * click restores App.stopFloor and clears several animation flags. Each click removes tagged
 * DamageDispNum and Tishibuki objects and sets App.isStageStartAnim. It also wraps the floor
 * change between UserDataManager.instance.UserToApp and AppToUser. UpdateDisp runs every frame to
 * hide, enable and colour the button from these flags.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SylaRiaFramework;

public class FightBoss : MonoBehaviour {
	
	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	private Text uitext;		// uitext
	private Button uibutton;
	private Image uiimage;

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Use this for initialization
	void Start () {
		// Transformの探索と取得
		uitext = transform.FindDeep("fight_boss_text", false).GetComponent<Text>();
		uibutton = GetComponent<Button>();
		uiimage = GetComponent<Image>();
		UpdateDisp();
	}

	// Update is called once per frame
	void Update () {
		UpdateDisp();
	}


	public void OnClick (){
		// クリックしていいアニメじゃないときはAddしない
		if(App.isGameOverAnim
			|| App.isStageStartAnim
			|| App.isRetryStageAnim){return;}
		
		// 全てのDamageDispNum消す
		
		GameObject[] gos = GameObject.FindGameObjectsWithTag("DamageDispNum");
		foreach(GameObject go in gos)
		{
			GameObject.Destroy(go);
		}
		
		// 泡も消す
		
		GameObject[] gos2 = GameObject.FindGameObjectsWithTag("Tishibuki");
		foreach(GameObject go in gos2)
		{
			GameObject.Destroy(go);
		}
		
		
		// Because UpdateDisp checks this flag in both branches, the button stays hidden until it
		// is cleared.
		App.isStageStartAnim = true;

		if(
			App.isNegativeFeedBack
		){
			// フロアを戻す処理だよ。
			UserDataManager.instance.UserToApp();
			App.isCoinGetAnim = false;
			App.isClearAnim = false;
			App.isEffectAnim = false;
			App.isNegativeFeedBack = false;
			App.floor = App.stopFloor;
			// フロアの情報を更新
			App.stage = (int)((App.floor - 1) % (App.stagedata.GetLength(0) -1)) + 1;
			App.loopcnt = (int)((App.floor - 1) / (App.stagedata.GetLength(0) -1));
			App.LoadFloorData();
			UserDataManager.instance.AppToUser();
		}else if (!App.isNegativeFeedBack){
			// フロアを下げる処理だよ。
			UserDataManager.instance.UserToApp();
			App.isNegativeFeedBack = true;
			App.stopFloor = App.floor;
			// Floor 1 is kept at 1 instead of dropping to 0.
			if(App.floor <= 1){
				App.floor = 1;
			}else{
				App.floor = App.floor - 1;
			}
			// フロアの情報を更新
			App.stage = (int)((App.floor - 1) % (App.stagedata.GetLength(0) -1)) + 1;
			App.loopcnt = (int)((App.floor - 1) / (App.stagedata.GetLength(0) -1));
			App.LoadFloorData();
			UserDataManager.instance.AppToUser();
		}		
	}

	// ボタンの状態を設定する
	void UpdateDisp(){
		if(App.isNegativeFeedBack){
			if(App.isGameOverAnim
				|| App.isStageStartAnim
				|| App.isRetryStageAnim){
				uitext.text = "";
				uibutton.interactable = false;
				uiimage.enabled = false;
				return;
			}
			uibutton.interactable = true;
			uiimage.enabled = true;
			uitext.text = App.GetLang("fight_boss_mes_positive");
			uiimage.color = new Color(0.5f,0.5f,1f,1f);
			
		}else{
			// 止めるべきところは適切に止める
			if(App.isClearAnim
				|| App.isGameOverAnim
				|| App.isCoinGetAnim
				|| App.isStageStartAnim
				|| App.isRetryStageAnim){
				uitext.text = "";
				uibutton.interactable = false;
				uiimage.enabled = false;
				return;
			}
			// なんかちゃんと表示井しないとエラーが起きて不正解になりそうだから表示してる時はちゃんと有効にしていいようにしよう
			if(App.floor <= App.stopFloor && App.floor % 10 != 1){
				uibutton.interactable = true;
				uiimage.enabled = true;
				uitext.text = App.GetLang("fight_boss_mes_negative");
				uiimage.color = new Color(1f,0f,0f,1f);
			}else{
				uitext.text = "";
				uibutton.interactable = false;
				uiimage.enabled = false;
			}
		}
	}
}
