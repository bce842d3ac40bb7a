/*
 * Runs the main battle loop on top of the shared static App state. Start reads the server-bound
 * interstitial schedules and restores the saved floor counters, then moves to the loading scene
 * and starts Init, which seeds App and sets App.isInit. Each frame Update stops when the device is
 * offline and mirrors a few App values into inspector fields. It then waits for init and lets
 * tutorial popups take priority. After that it updates production speed, boost and cool time, and
 * hands off to the clear, game-over, stage-start or HP step. Many values are read from
 * SylaRiaFramework.User, changed, and written back within the same call, so the order of the Get
 * and Set calls matters.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SylaRiaFramework;

public class GameRoot : MonoBehaviour {

	/// <summary>
	/// Set only in Start; until then Update returns before any game logic runs.
	/// </summary>
	bool isGameRoot;
	/// <summary>
	/// Counts seconds of the clear animation; stage-clear processing runs once it passes 1.2.
	/// ResetClearTimer sets it to 99999, so the next clear frame goes past the threshold at once.
	/// </summary>
	float timerClear;
	float timerGameOver;
	float timerEffect;
	float timerAutoSave;
    /// <summary>
    /// Inclusive floor bounds, two slots per range: floorRange[2i] is the lower bound and
    /// floorRange[2i+1] the upper bound of range i.
    /// </summary>
    int[] floorRange;
    /// <summary>
    /// floorCntMAX[i] is how many clears inside range i trigger an interstitial. floorCnt[i] is the
    /// running count, saved under "floor_cnt_" + i.
    /// </summary>
    int[] floorCntMAX;
    int[] floorCnt;
	float stageStartTimer;

	/// <summary>
	/// The debug and isTutorialPopupAnim fields are copied from App on every online frame so they
	/// can be inspected.
	/// </summary>
	public int debugNaviID;
	/// <summary>
	/// Last floor seen by TutorialPopups; 0 means no floor has been recorded yet.
	/// </summary>
	public long oldFloor;
	/// <summary>
	/// Each looked* flag is true while its tutorial coroutine runs. It stops TutorialPopups from
	/// starting the coroutine twice, and the coroutine clears it when it ends.
	/// </summary>
	public bool lookedBackFloorTutorial;
	public bool lookedBossTutorial;
	public bool lookedShopTutorial;
	public bool lookedGameOverTutorial;
	public bool lookedStoryTutorial;
	public bool lookedShareTutorial;

	public GameObject debugPopupObj;
	public GameObject debugWindowObj;
	public bool isTutorialPopupAnim;

	public void ResetClearTimer(){
		timerClear = 99999;
	}


	/**************************
	 * アプリ初期化
	 * @param none
	 * @return none
	 **************************/
	void InitAppData(){
		// Sizes the per-character arrays to the App.chara rows. Rows with fewer columns than
		// CHARA_CSV are skipped and keep 0.
		App.charaNum = new int[App.chara.Length];
		App.charaSpeed = new double[App.chara.Length];
		for(int i = 0; i < App.chara.Length; i++){
			int num = 0;
			if(App.chara[i].Length < Enum.GetNames(typeof(CHARA_CSV)).Length)
				continue;
			// A failed parse leaves num at 0, so a bad MAX_LEVEL cell stores 0.
			int.TryParse(App.chara[i][(int)CHARA_CSV.MAX_LEVEL], out num);
			App.charaNum[i] = num;
			App.charaSpeed[i] = 0;
		}
		// Tap damage is derived from the stored value of the FENARINAA row.
		App.touchPower = Calc.GetTapDamage(App.charaNum[(int)CHARA_ID.FENARINAA]);

		App.itemNum = new int[App.item.Length];
		for(int i = 0; i < App.item.Length; i++){
			int num = 0;
			if(App.item[i].Length < Enum.GetNames(typeof(ITEM_CSV)).Length)
				continue;
			int.TryParse(App.item[i][(int)ITEM_CSV.MAX], out num);
			App.itemNum[i] = num;
		}
		// -1 marks a story as not unlocked; ClearAnimation raises it to 0 when a cleared stage
		// names that story.
		App.cntLookedStory = new int[10];
		App.isTutorial = new bool[20];
		App.isAnnotation = new bool[1];
		for(int i = 0; i < App.cntLookedStory.Length; i++){
			App.cntLookedStory[i] = -1;
		}
		App.floor = 1;
		App.stage = 1;
		App.touchID = 0;
		App.spAttackID = 1;
		App.backgroundID = 1;
		App.stageID = 1;
		App.FriendMAXHP = 100;
		App.friendHP = App.FriendMAXHP;
		App.enemyHP = 100;
		App.EnemyMAXHP = 100;
		App.spAttackTimer = 600;
		App.spAttackMax = 600;
		App.isNegativeFeedBack = false;
		App.tapCnt = 0;
		App.prodBoostSpeed = 1.0d;
		App.charaClassNum = 1;
		// Pushes these defaults into user data, so later User.GetData calls read them rather than
		// stale values.
		UserDataManager.instance.AppToUser();
		Debug.Log("stage:" + SylaRiaFramework.App.stage);
	}

	/**************************
	 * UserFileから各クラスに値を保存
	 * @param none
	 * @return none
	 **************************/
	IEnumerator Init () {
		// Waits one frame end before seeding App. isInit is set only afterwards, and that is what
		// lets Update proceed.
		yield return new WaitForEndOfFrame();

		InitAppData();

		App.isInit = true;
		yield return new WaitForEndOfFrame();
	}

	void Awake(){
        // Hides every direct child at load.
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
	}

	void Start(){
		isGameRoot = true;
        //=================================================
        //インタースティシャル-複数条件関連
        //=================================================
        //間隔(例：", 1|20-50, 51|120-150, 151|180-200" ←数値で-っていうのは間）
        //合計の数値文、floorCntをEnumの数と一緒になるように型を用意する
        string[] tmp = SylaRiaFramework.Server.GetBind("floor_interstitial_range").Split('|');
        //合計の数値が入った配列を用意する
        floorRange = new int[tmp.Length*2];

        for (int i = 0; i < tmp.Length; i++)
        {
            //"" =>continue
            if (tmp[i] == string.Empty)
            {
                continue;
            }
            // Each non-empty segment needs a '-' and two integers, or int.Parse or the index
            // throws.
            string[] cnt = tmp[i].Split('-');
            floorRange[i * 2] = int.Parse(cnt[0]);
            floorRange[i * 2 + 1] = int.Parse(cnt[1]);
        }

        //間隔(1ステージクリア)
        tmp = SylaRiaFramework.Server.GetBind("floor_interstitial_cnt").Split('|');
        // ClearAnimation loops over floorCnt.Length and reads floorRange[i*2]. This list must
        // therefore have no more entries than the range list.
        floorCnt = new int[tmp.Length];
        floorCntMAX = new int[tmp.Length];

        for(int i = 0; i < tmp.Length; i++)
        {
            //"" -> continue;
            if(tmp[i] == string.Empty)
            {
                continue;
            }
            // An empty entry leaves floorCntMAX[i] at 0, which makes the count check pass on every
            // in-range clear.
            floorCntMAX[i] = int.Parse(tmp[i]);

            // Restores the counter saved by ClearAnimation, so progress toward the next ad
            // survives restarts.
            if (PlayerPrefs.HasKey("floor_cnt_" + i))
            {
                floorCnt[i] = PlayerPrefs.GetInt("floor_cnt_" + i);
            }
            else
            {
                floorCnt[i] = 0;
            }

        }


        // Set before the scene change so that Update stays idle while loading.
        App.isLoadingAnim = true;
        CameraUtility.instance.SceneTrans("LoadingScene");
        StartCoroutine(Init());
	}

	#region Tutorial
	/// <summary>
	/// Shows pages 1 to 4 of "backfloor_popup". Each page waits until App.nowPopupObj is null, then
	/// pauses 0.05 s. The completion key stops the floor-based trigger from firing again, and
	/// resetting naviID stops the navi-based trigger.
	/// </summary>
	IEnumerator BackFloorTutorial(){
		int i = 1;
		while(i <= 4){
			TutorialController.instance.PopupChange(i, "backfloor_popup");
			while (App.nowPopupObj != null)
				yield return null;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
		PlayerPrefs.SetInt("looked_tutorial_backfloor_popup_complete", 1);
		lookedBackFloorTutorial = false;
		App.isTutorialPopupAnim = false;
		App.naviID = 0;
 	}
	/// <summary>
	/// Same page loop as BackFloorTutorial, with 2 pages of "boss_popup".
	/// </summary>
	IEnumerator BossTutorial(){
		int i = 1;
		while(i <= 2){
			TutorialController.instance.PopupChange(i, "boss_popup");
			while (App.nowPopupObj != null)
				yield return null;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
		PlayerPrefs.SetInt("looked_tutorial_boss_popup_complete", 1);
		lookedBossTutorial = false;
		App.isTutorialPopupAnim = false;
		App.naviID = 0;
	}
	/// <summary>
	/// Same page loop, with 5 pages of "shop_popup". No completion check reads its key here; only
	/// naviID 2 starts it.
	/// </summary>
	IEnumerator ShopTutorial(){
		int i = 1;
		while(i <= 5){
			TutorialController.instance.PopupChange(i, "shop_popup");
			while (App.nowPopupObj != null)
				yield return null;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
		PlayerPrefs.SetInt("looked_tutorial_shop_popup_complete", 1);
		lookedShopTutorial = false;
		App.isTutorialPopupAnim = false;
		App.naviID = 0;
	}
	/// <summary>
	/// A single "story_popup" page, started only by naviID 3.
	/// </summary>
	IEnumerator StoryTutorial(){
		int i = 1;
		while(i <= 1){
			TutorialController.instance.PopupChange(i, "story_popup");
			while (App.nowPopupObj != null)
				yield return null;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
		PlayerPrefs.SetInt("looked_tutorial_story_popup_complete", 1);
		lookedStoryTutorial = false;
		App.isTutorialPopupAnim = false;
		App.naviID = 0;
	}
	IEnumerator ShareTutorial(){
		// Unlike the others, the completion key is written before the popup is shown.
		PlayerPrefs.SetInt("looked_tutorial_share_popup_complete", 1);
		int i = 1;
		while(i <= 1){
			TutorialController.instance.PopupChange(i, "share_popup");
			while (App.nowPopupObj != null)
				yield return null;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
		lookedShareTutorial = false;
		App.isTutorialPopupAnim = false;
		App.naviID = 0;
	}
	/// <summary>
	/// Five "gameover_popup" pages, started while App.isGameOverAnim is set.
	/// </summary>
	IEnumerator GameOverTutorial(){
		int i = 1;
		while(i <= 5){
			TutorialController.instance.PopupChange(i, "gameover_popup");
			while (App.nowPopupObj != null)
				yield return null;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
		PlayerPrefs.SetInt("looked_tutorial_gameover_popup_complete", 1);
		lookedGameOverTutorial = false;
		App.isTutorialPopupAnim = false;
		App.naviID = 0;
	}
	/// <summary>
	/// Returns true only when a tutorial is already running and its trigger still holds, which
	/// makes Update skip the rest of the frame. On the frame it starts a tutorial it returns false.
	/// </summary>
	bool TutorialPopups(){
		//バックフロアチュートリアル
		if(oldFloor == 0)
			oldFloor = App.floor;
		else{
			// Example: oldFloor 12, floor 11, key missing. The tutorial starts, and oldFloor is
			// kept at 12, so later frames return true until the coroutine sets the key. After that
			// the else branch updates oldFloor.
			if(App.floor != oldFloor){
				if(App.floor < oldFloor && !PlayerPrefs.HasKey("looked_tutorial_backfloor_popup_complete")){
					if(lookedBackFloorTutorial)
						return true;
					lookedBackFloorTutorial = true;
					App.isTutorialPopupAnim = true;
					StartCoroutine(BackFloorTutorial());
				}
				else
					oldFloor = App.floor;
			}
		}
		// Fires on floors 10, 20, 30 and so on until the boss key exists.
		if(App.floor % 10 == 0 && !PlayerPrefs.HasKey("looked_tutorial_boss_popup_complete")){
			if(lookedBossTutorial)
				return true;
			lookedBossTutorial = true;
			App.isTutorialPopupAnim = true;
			StartCoroutine(BossTutorial());
		}
		if(App.isGameOverAnim && !PlayerPrefs.HasKey("looked_tutorial_gameover_popup_complete")){
			if(lookedGameOverTutorial)
				return true;
			lookedGameOverTutorial = true;
			App.isTutorialPopupAnim = true;
			StartCoroutine(GameOverTutorial());
		}

		// naviID values 1 to 4 select the back-floor, shop, story and share tutorials; other
		// values start nothing.
		if(App.naviID == 1){
			if(lookedBackFloorTutorial)
				return true;
			lookedBackFloorTutorial = true;
			App.isTutorialPopupAnim = true;
			StartCoroutine(BackFloorTutorial());
		}
		else if(App.naviID == 2){
			if(lookedShopTutorial)
				return true;
			lookedShopTutorial = true;
			App.isTutorialPopupAnim = true;
			StartCoroutine(ShopTutorial());
		}
		else if(App.naviID == 3){
			if(lookedStoryTutorial)
				return true;
			lookedStoryTutorial = true;
			App.isTutorialPopupAnim = true;
			StartCoroutine(StoryTutorial());
		}
		else if(App.naviID == 4){
			if(lookedShareTutorial)
				return true;
			lookedShareTutorial = true;
			App.isTutorialPopupAnim = true;
			StartCoroutine(ShareTutorial());
		}
		return false;
	}
	#endregion

	void Update () {
        //ネットワークに接続していない場合は全て止める
	    if(UnityEngine.Application.internetReachability == NetworkReachability.NotReachable){
            return;
	    }

		debugNaviID = App.naviID;
		debugPopupObj = App.nowPopupObj;
		debugWindowObj = App.nowWindowObj;
		isTutorialPopupAnim = App.isTutorialPopupAnim;



		// Nothing below runs before init, after finish, before Start, or while the loading
		// animation is active.
		if(!App.isInit || App.isFinish || !isGameRoot || App.isLoadingAnim)
			return;

		if(TutorialPopups())
			return;

		App.isTouchAble = true;


		//攻撃スピード更新
		UpdateProdSpeed();
		//ブースト更新
		UpdateBoost();

		//クールタイム更新
		UpdateCoolTime();

		// Next-stage, retry and story popups pause combat. Speed, boost and cool time above still
		// update.
		if(App.isNextStageAnim || App.isRetryStageAnim || App.isStoryModeAnim){
			return;
		}

		//ゲームクリア・オーバーアニメーション
		if(App.isClearAnim) ClearAnimation();
		else if(App.isGameOverAnim) GameOverAnimation();
		else if(App.isStageStartAnim)
			StageStartAnimation();
		else{
			// The HP updates run only when no clear, game-over or stage-start animation is active.
			if(App.isEffectAnim)
				EffectAnimation();

			//HP更新
			UpdateEnemyHP();
			UpdateFriendHP();
		}
	}

	/**************************
	 * ゲームクリアのアニメーション
	 * @param none
	 * @return none
	 **************************/
	void ClearAnimation(){
		//ゴールドゲット
		if(!App.isCoinGetAnim){
			// The flag makes the gold award happen once per clear, not once per frame.
			App.isCoinGetAnim = true;
			App.AddProd(App.enemyGold);
		}
		timerClear += Time.deltaTime;
		if(timerClear > 1.2f){
			/**************************
			 * ステージクリア時の処理
			 **************************/

			UserDataManager.instance.UserToApp();
			App.friendHP = App.FriendMAXHP;
			timerClear = 0;
			App.isCoinGetAnim = false;
 			App.isClearAnim = false;
			App.isEffectAnim = false;

			//強制遷移とかの処理
			if(SylaRiaFramework.Server.GetBind("admode_inter") == "1"){

				//階層広告
				//大量に追加できるように拡張できるです
				for(int i=0; i < floorCnt.Length; i++)
				{
					
					// Each range whose bounds contain the floor counts this clear. Example: range
					// 20 to 50 with MAX 3, clears on floors 20, 21 and 22. The third clear brings
					// the count to 3, shows the ad, and resets it to 0.
					Debug.Log(string.Format("floor_range_inter:{0} <= {1} <= {2}", floorRange[i*2], App.floor, floorRange[i*2+1]));
					if (floorRange[i*2] <= App.floor && App.floor <= floorRange[i*2 + 1])
                    {
						//カウントプラス
						floorCnt[i]++;

						Debug.Log(string.Format("floor_range_cnt:{0} >= {1}", floorCnt[i], floorCntMAX[i] ));
						if(floorCnt[i] >= floorCntMAX[i] )
						{
							floorCnt[i] = 0;
							if( AdManager.ins != null ) { AdManager.ins.ShowInterstitial("floor_inter"); }
						}
						PlayerPrefs.SetInt("floor_cnt_" + i , floorCnt[i]);
					}
				}
				
				//撃破数（除外）
				int destroyIntervalCnt = 10;
				int.TryParse( SylaRiaFramework.Server.GetBind("destroy_interval_interstitial_cnt"), out destroyIntervalCnt );
				// Example: interval 10 and winCnt 30 gives 30 % 10 == 0, so the ad is shown.
				if( destroyIntervalCnt > 0 && App.winCnt % destroyIntervalCnt == 0 ) {
					
					if( AdManager.ins != null ) { AdManager.ins.ShowInterstitial("destroy_inter"); }
				}
			}

			if(SylaRiaFramework.Server.GetBind("is_careward_cpa") == "1"){
				// int.Parse throws if this bind is not numeric.
				if(int.Parse(SylaRiaFramework.Server.GetBind("careward_stage")) == App.stage){
					AD_IGAWorks.instance.FirstTimeExperience("NotifyPid");
				}
			}
			
			if(SylaRiaFramework.Server.GetBind("is_tapjoy_cpe") == "1"){
				if(int.Parse(SylaRiaFramework.Server.GetBind("tapjoy_stage_cpe")) == App.stage){
					TapjoyLib.instance.NotifyPid(
						SylaRiaFramework.Server.GetBind("tapjoy_stage_cpe_id")
						);
				}
			}
			
			
			if(SylaRiaFramework.Server.GetBind("is_review_popup_disp") == "1"){
				//一度でも出していたら、もう2度と出さない
				if(!PlayerPrefs.HasKey("tutorial_review_popup"))
				{
					DialogManager.instance.SetLabel(
						App.GetLang("review_popup_button_mes_yes"), 
						App.GetLang("review_popup_button_mes_no"),
						App.GetLang("review_popup_button_mes_submit")
						);

					DialogManager.instance.ShowSelectDialog(
						SylaRiaFramework.Server.GetBind("reviewPointMes"),
						(bool isRes)=>{
							if(isRes){
								StartCoroutine(ReviewManager.instance.LateReview());
							}
						}
					);
					PlayerPrefs.SetInt("tutorial_review_popup",  1);
				}
			}
			
			//レビュー表示
			ReviewManager.instance.CheckPoint_Stage(App.stage);
			
            //ストーリーとポップアップの表示処理
			//今いるステージのデータ確認
			string storyTmp = App.stagedata[App.stage - 1][(int)STAGE_CSV.STORY];
			string popupTmp = App.stagedata[App.stage - 1][(int)STAGE_CSV.POPUP];
			
			if(storyTmp != "-"){
				int num;
				int.TryParse(storyTmp, out num);
				App.selectStoryID = num;
				// The story id indexes cntLookedStory, which has 10 slots.
				if(App.cntLookedStory[num] < 0){
					App.cntLookedStory[num] = 0;
				}
			}else{
				App.selectStoryID = 0;
			}
			

			// Example: with 50 rows, stage 49 becomes 0 here. The no-popup branch below then
			// raises it to 1.
			if(App.stage >= App.stagedata.GetLength(0) -1)
            {
				Debug.Log("Loop");
				App.stage=0;
				App.loopcnt++;
            }
			
            
			// With a popup the stage is not advanced here. isNextStageAnim pauses Update while
			// NextStagePopup shows.
			if(popupTmp != "-"){
				App.isNextStageAnim = true;
				if(App.sceneName != "HomeScene")
					CameraUtility.instance.SceneTrans("HomeScene");
				if(App.nowPopupObj != null)
					GameObject.Destroy(App.nowPopupObj);
				GameObject tutorialPopup = GameObject.Find("TutorialPopup");
				if(tutorialPopup != null){
					GameObject.Destroy(tutorialPopup);
				}
				Util.CreatePopup("Prefab/Popup/NextStagePopup", "NextStagePopup", null, true);
			}else{
                // Negative feedback keeps the player on the same stage and floor.
                if (App.isNegativeFeedBack == true)
                {
                    //なにもしない
                }
                else
                {
                    App.stage++;
			        App.floor++;
                }

				App.LoadFloorData();
			}
			// Writes the updated App state to user data and saves it, after either branch.
			UserDataManager.instance.AppToUser();
			SylaRiaFramework.User.Save();
		}
	}

	/**************************
	 * ゲームオーバーのアニメーション
	 * @param none
	 * @return none
	 **************************/
	void GameOverAnimation(){
		if(App.sceneName != "HomeScene")
			CameraUtility.instance.SceneTrans("HomeScene");
		timerGameOver += Time.deltaTime;
		// ShowGameOverPopup clears isGameOverAnim, so the popup is created once per game over.
		if(timerGameOver > 2f){
			ShowGameOverPopup();
		}
	}

	void ShowGameOverPopup(){
		App.isRetryStageAnim = true;
		timerGameOver = 0f;
		App.isGameOverAnim = false;

		if(App.nowPopupObj != null)
			GameObject.Destroy(App.nowPopupObj);
		GameObject tutorialPopup = GameObject.Find("TutorialPopup");
		if(tutorialPopup != null){
			GameObject.Destroy(tutorialPopup);
		}
		Util.CreatePopup("Prefab/Popup/GameOverPopup", "GameOverPopup", null, true);


		//インタースティシャル表示（数値ごとに）
		//間隔(1ステージクリア)
		int floorInterval = 10;
		// A failed parse yields 0, which skips the ad.
		int.TryParse( SylaRiaFramework.Server.GetBind("floor_interval_interstitial_cnt"), out floorInterval );
		if( floorInterval > 0 && App.floor % floorInterval == 0 ) {
			AdManager.ins.ShowInterstitial("floor_inter");					
		}
	}


	/**************************
	 * ゲームスタートのアニメーション
	 * @param none
	 * @return none
	 **************************/
	void StageStartAnimation(){
		// stopFloor is always overwritten with floor + 1 and saved on every frame of the
		// stage-start animation, which ends after 0.2 s.
		stageStartTimer += Time.deltaTime;
		SylaRiaFramework.User.GetData("stopFloor", ref App.stopFloor);
		App.stopFloor = App.floor + 1;
		if(stageStartTimer > 0.2f){
			stageStartTimer = 0;
			App.isStageStartAnim = false;
		}
		SylaRiaFramework.User.SetData<long>("stopFloor", App.stopFloor);
	}
	/**************************
	 * エフェクトのアニメーション
	 * @param none
	 * @return none
	 **************************/
	void EffectAnimation(){
		timerEffect += Time.deltaTime;
		if(timerEffect > 2f){
			timerEffect = 0f;
			App.isEffectAnim = false;
		}
	}

	/**************************
	 * クールタイム更新
	 * @param none
	 * @return none
	 **************************/
	void UpdateCoolTime(){
	    // Cool time runs down only once the tutorialMAX slot of isTutorial is set; that index must
	    // be below 20.
	    if(App.isTutorial[TutorialController.tutorialMAX]) {
			SylaRiaFramework.User.GetData<float>("spAttackTimer", ref App.spAttackTimer);
            // Reads the saved timer, subtracts the frame time, clamps at 0 and writes it back.
            App.spAttackTimer -= Time.deltaTime;

            if (App.spAttackTimer < 0)
            {
                App.spAttackTimer = 0;
            }
            SylaRiaFramework.User.SetData<float>("spAttackTimer", App.spAttackTimer);
        }
	}

	/**************************
	 * ブーストの効果時間更新
	 * @param none
	 * @return none
	 **************************/
	void UpdateBoost(){
		// Loads the saved boost state first, so changes made elsewhere are picked up.
		SylaRiaFramework.User.GetData<float>("boostTimer", ref App.boostTimer);
		SylaRiaFramework.User.GetData<double>("prodBoostSpeed", ref App.prodBoostSpeed);
		//ブーストの効果時間更新
		if(App.boostTimer > 0){
			App.boostTimer -= Time.deltaTime;
			// On expiry the multiplier returns to 1, and the speed flag is cleared.
			// UpdateProdSpeed runs before this in Update, so the recompute happens on the next
			// frame.
			if(App.boostTimer <= 0){
				App.isUpdatedCharaSpeed = false;
				App.prodBoostSpeed = 1;
			}
		}
		SylaRiaFramework.User.SetData<float>("boostTimer", App.boostTimer);
		SylaRiaFramework.User.SetData<double>("prodBoostSpeed", App.prodBoostSpeed);
	}

	/**************************
	 * 総攻撃速度更新
	 * @param none
	 * @return none
	 **************************/
	void UpdateProdSpeed(){
		//======================
		//キャラの戦闘スピード更新
		if(!App.isUpdatedCharaSpeed){
			double speed = 0;
			// Adds the speeds from index 1 up, skipping negatives. Example: [x,2,-1,3] with boost
			// 2 gives (2+3)*2 = 10. Index 0 is never counted.
			for(int i = 1; i < App.charaSpeed.Length; i++){
				if(App.charaSpeed[i] < 0)
					continue;
				speed += App.charaSpeed[i];
			}
			SylaRiaFramework.User.GetData("prodSpeed", ref App.prodSpeed);
			App.prodSpeed = speed * App.prodBoostSpeed; // ブーストの効果を加える
			SylaRiaFramework.User.SetData<double>("prodSpeed", App.prodSpeed);
			// Stops the sum from being recomputed until something clears the flag.
			App.isUpdatedCharaSpeed = true;
		}
	}

	/**************************
	 * 被撃値更新(HPが下がってく方)
	 * @param none
	 * @return none
	 **************************/
	void UpdateFriendHP(){
		if(App.isTutorial == null)
			return;
		if(TutorialController.instance == null)
			return;
		if(!App.isTutorial[TutorialController.tutorialMAX])
			return;


		// Drains 4 HP per second, scaled by frame time. At 100 max HP that is about 25 s, and
		// AddHurt's result starts the game-over animation.
		float hurt = -4;
		App.isGameOverAnim = App.AddHurt(hurt * Time.deltaTime);
	}

	/**************************
	 * HP更新(敵を削る方)
	 * @param none
	 * @return none
	 **************************/
	void UpdateEnemyHP(){
		if(App.isTutorial[TutorialController.tutorialMAX]){
			// Damage for this frame is production speed times frame time. AddDamage's result sets
			// isClearAnim.
			float damage = (float)App.prodSpeed * Time.deltaTime;
			App.isClearAnim = App.AddDamage(-damage);
			
			// highDamage holds the largest single-frame damage so far and is written to user data
			// when it rises.
			if(damage > App.highDamage){
				SylaRiaFramework.User.GetData<double>("highDamage", ref App.highDamage);
				App.highDamage = damage;
				SylaRiaFramework.User.SetData<double>("highDamage", App.highDamage);
			}
		}

		// Marks the enemy slot as destroyed once a clear is flagged.
		if(App.isClearAnim)
			App.battleDestroyMap[App.ENEMY_POSITION_ID] = 1;
		
	}
}
