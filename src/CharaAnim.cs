/*
 * Drives one battle character's animation by choosing Animator states each frame from shared App
 * flags and per-position maps, then swapping the child Image sprite frame by frame from a
 * per-character status string. The parent object's name gives the position: "BOSS" maps to
 * App.ENEMY_POSITION_ID, otherwise the number after "Chara_" is used. App.battleCharaMap holds a
 * 1-based character id per position, with 0 for empty, and App.battleDestroyMap marks destroyed
 * positions. The enemy actions set destroy flags, Update plays the destroy animation, and
 * AtDestroy re-rolls a character so the entry animation can start again. ChangeSpriteAttack,
 * ChangeSpriteWalk and ChangeSpriteDestroy set the sprite mode that Anim reads.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;


using SylaRiaFramework;
using Bege;
public class CharaAnim : MonoBehaviour {
	int positionID;
	int mapID;

    // Animatorを入れるための変数
    Animator animator;
	AnimatorStateInfo animStatus;
	SpriteRenderer sr;
	string nowSprite = string.Empty;

	/// <summary>
	/// Seconds a non-hero must spend in the walk state before its next attack; re-rolled in 0..3 by
	/// Start and AtDestroy.
	/// </summary>
	float attackTime = 3;
	float attackTimer = 0;
	float entryTime = 3; //出現するまでの時間
	float entryTimer = 0;

	/// <summary>
	/// Sprite mode: 1 walk, 2 destroy, 3 attack. It also selects the App.charaStatus row
	/// (animMode-1) and fills the {3} slot of the sprite key.
	/// </summary>
	int animMode = 1;
	int attackEffectCnt = 0;
	bool isAttackMode = false;
	
	Dictionary<string,Sprite> sprites;

	/// <summary>
	/// Frame counter; each character of the status string is shown for 10 ticks, so animCnt / 10
	/// indexes the string.
	/// </summary>
	int animCnt = 0;

	/// <summary>
	/// Cycles 1..4 to rotate the hero through the four battle_hero_attack states.
	/// </summary>
	int		heroAttackCnt	= 0 ;
	
	// Use this for initialization
	void Start () {
		string name = transform.parent.name;
		if(name == "BOSS"){
			positionID = App.ENEMY_POSITION_ID;
		}else{
			// A name that doesn't parse leaves positionID at 0, the hero's slot.
			int.TryParse(name.Replace("Chara_",string.Empty), out positionID);
		}
		// Registers this character globally so the enemy actions and the attack effect can reach
		// positions: the boss's Image child, or this object under its position index.
		if(name == "BOSS") App.BOSS = transform.FindChild("Image").gameObject; else App.MY_CHARA[positionID] = gameObject;

		// Animatorコンポーネントを取得
        animator = GetComponent<Animator>();

		if(name == "BOSS"){
			animator.Play("Base.battle_boss_entry");
		}else{
			animator.Play("Base.battle_mychara_entry");
		}

		isAttackMode = false;

		attackEffectCnt = 0;

		if(mapID >= 0){
			attackTime = Random.Range(0f,3f);
		}
		animMode = 1;
	}		
	
	// Update is called once per frame
	void Update () {

		// Any of these global cutscene or popup flags freezes the character for the frame, before
		// mapID is refreshed.
		if(App.isRetryStageAnim){
			return;
		}

		if(App.isNextStageAnim){
			return;
		}

		if(App.isStoryModeAnim)
		{
			return;
		}

		if(App.isLoadingAnim)
		{
			return;
		}

		if(App.isTutorialPopupAnim){
			return;
		}

		if(TutorialController.instance.CharaAnimStop()){
			return;
		}

		// battleCharaMap is 1-based with 0 for empty, so mapID is the 0-based character index, or
		// -1 for an empty slot.
		mapID = App.battleCharaMap[positionID]-1;

		AnimatorStateInfo animStateInfo = animator.GetCurrentAnimatorStateInfo(0);

		// During stage start any state other than the mychara entry or walk state is replaced by
		// the entry animation.
		if(App.isStageStartAnim){
			if(!(animStateInfo.IsName( "Base.battle_mychara_entry" ) || animStateInfo.IsName( "Base.battle_mychara_walk" ))){
				string name = this.transform.parent.name;
				if(name == "BOSS"){
					animator.Play("Base.battle_boss_entry");
				}else{
					animator.Play("Base.battle_mychara_entry");
				}
			}
		}else if(App.isGameOverAnim){//敗北演出
			// On game over only the player's characters play destroy; on clear the enemy is
			// destroyed and the rest play win. Both cases still step the sprite through Anim and
			// skip the rest of Update.
			if(positionID != App.ENEMY_POSITION_ID){
				animator.Play("Base.battle_mychara_destroy");
			}
			Anim();
			return;
		}else if(App.isClearAnim){//勝利演出
			if(positionID == App.ENEMY_POSITION_ID){
				animator.Play("Base.battle_mychara_destroy");
			}else{
				animator.Play("Base.battle_mychara_win");
			}

			Anim();
			return;
		}

		// An empty slot disables its Animator so nothing plays there until a character is
		// assigned.
		if(mapID == -1){
			if(animator.enabled){
				animator.enabled = false;
			}
			return;
		}else{
			if(!animator.enabled){
				animator.enabled = true;
			}
		}

		//破壊状態からエントリーアニメ待機
		if(animStateInfo.IsName("Base.battle_mychara_destroy")){
			// Once AtDestroy clears the flag, wait entryTime seconds before re-entering; AtDestroy
			// sets entryTime to 0, so re-entry comes on the next frame with a nonzero delta.
			if(App.battleDestroyMap[positionID] == 0){
				entryTimer += Time.deltaTime;
				if(entryTimer > entryTime){
					entryTimer = 0f;
					string name = this.transform.parent.name;
					if(name == "BOSS"){
						animator.Play("Base.battle_boss_entry");
					}else{
						animator.Play("Base.battle_mychara_entry");
					}
					return;
				}
			}
		}else{
			// A new destroy flag interrupts any state except entry, which is allowed to finish
			// first.
			if(App.battleDestroyMap[positionID] == 1){
				if(!(animStateInfo.IsName( "Base.battle_mychara_entry" ) || animStateInfo.IsName( "Base.battle_mychara_destroy" ))){
					animator.Play("Base.battle_mychara_destroy");
					return;
				}
			}
			//待機状態から攻撃アニメ待機
			if(animStateInfo.IsName( "Base.battle_mychara_walk" )){

				// The hero attacks only on App.isTouchClock, stepping through attack states 1 to 4
				// in turn; after attack_4 the counter reaches 5 and wraps to 1.
				if(positionID == 0){
					if( App.isTouchClock )
					{
						heroAttackCnt++;
						attackEffectCnt = 0;
						if( heroAttackCnt > 4 )
							heroAttackCnt = 1;
						
						animator.Play( "Base.battle_hero_attack_" + heroAttackCnt );
						return;
					}
				}else{
					// Other characters attack on a timer: once attackTimer exceeds attackTime they
					// play the boss attack or their position-numbered attack state.
					attackTimer += Time.deltaTime;
					if(attackTimer > attackTime && positionID != 0){
						attackTimer = 0f;
						if(positionID == App.ENEMY_POSITION_ID){
							animator.Play("Base.battle_boss_attack_1");
						}else{
							animator.Play("Base.battle_mychara_attack_"+positionID);
						}
						return;
					}
				}
			}
		}

		// While a player character is in attack sprite mode, an EffectTishibuki effect spawns
		// every tenth frame near the boss sprite centre, 200 to the left, jittered by up to 100
		// each way, at z -7.
		if(isAttackMode){
			if(attackEffectCnt%10 == 0){
				GameObject effect = Util.CreateGameObject("Prefab/Effect/EffectTishibuki","EffectTishibuki",null);


				Vector3 center = App.BOSS.GetComponent<SpriteRenderer>().sprite.bounds.center;
				Vector3 pos = App.BOSS.transform.position + new Vector3(center.x - 200f,center.y);
				effect.transform.position = new Vector3(pos.x + Random.Range(-100f,100f), pos.y + Random.Range(-100f,100f), -7f);
			}
			attackEffectCnt ++;
		}

		Anim();
	}

	void Anim(){
		//アニメーション
		if(animMode == 3 && positionID == 0){
			// The hero's attack mode uses a fixed key pattern and does not advance animCnt.
			ChangeSprite("raion{2:D2}_03_{4}");
		}else{
			animCnt ++;
			// animCnt advances before the empty check, so an empty slot keeps counting without
			// drawing.
			if(mapID < 0)
			{
				return;
			}
			// Destroy mode plays once and then holds on its last character: for a 4-character
			// status string the counter runs to 40, then loops within 36..39, always showing index
			// 3. Other modes wrap to 0.
			if(animMode == 2){
				if(animCnt >= App.charaStatus[mapID, animMode-1].Length * 10)
				{
					animCnt = App.charaStatus[mapID, animMode-1].Length * 9;
				}
			}else{
				if(animCnt >= App.charaStatus[mapID, animMode-1].Length * 10)
				{
					animCnt = 0;
				}
			}
			
			// Key slots: {1} character name, {2} evolution stage, {3} mode, {4} the current
			// status-string character.
			ChangeSprite("{1}{2:D2}_{3:D2}_{4}");
		}
	}

	/// <summary>
	/// cnt, when given, restarts the frame counter at that tick; the enemy never switches on the
	/// attack effect.
	/// </summary>
	public void ChangeSpriteAttack(int cnt = -1){
		if(positionID != App.ENEMY_POSITION_ID){
			isAttackMode = true;
		}
		if(cnt >= 0){
			animCnt = cnt;
		}
		animMode = 3;
	}

	public void ChangeSpriteWalk(){
		animMode = 1;
		isAttackMode = false;
	}

	public void ChangeSpriteDestroy(){
		animMode = 2;
		isAttackMode = false;
	}

	public void AtDestroy(){
		// Clears this position's destroy flag and picks a replacement character before re-entry.
		App.battleDestroyMap[positionID] = 0;
		attackTimer = 0;
		entryTimer = 0;

		ArrayList list = new ArrayList();
		//リストの初期化
		int[] clsID = new int[App.charaClassNum];

		//選択可能なキャラを抽出する
		if(positionID == 0){
			//主人公は常に
			App.battleCharaMap[positionID] = 1;
		}else if(positionID == App.ENEMY_POSITION_ID){
			//なにもしない
		}else{
			// clsID[i] holds candidate id i+1 from i = 1 on, so index 0 (id 1, the hero's id)
			// stays out of the pool.
			for(int i = 1;i<App.charaClassNum;i++){
				clsID[i]=(i+1);
			}

			// Ids already on the field at positions 1 to Length-2 are removed; with charaClassNum
			// 4 and ids 2 and 4 in use, only 3 remains.
			for (int i = 1;i<App.battleCharaMap.Length-1;i++) {
				if(App.battleCharaMap[i]<=0){
					continue;
				}
				clsID[(App.battleCharaMap[i]-1)] = 0;
			}

			for(int i = 0;i<clsID.Length;i++){
				if(clsID[i] > 0){
					list.Add(clsID[i]);
				}
			}
			
			// If every id is taken, the slot keeps its current id.
			if(list.Count > 0){
				int rand = (int)list[Random.Range(0, list.Count)];
				App.battleCharaMap[positionID] = rand;

			}
		}


		// Zero entry time makes the destroy-state wait in Update end on the next frame.
		entryTime = 0f;

		if(positionID == 0){
			attackTime = 0f;
		}else{
			attackTime = Random.Range(0f,3f);
		}
		isAttackMode = false;

		attackEffectCnt = 0;
	}

	void ChangeSprite(string key) { 
		// Evolution stage compares the count in App.charaNum with two thresholds: at or above V2
		// gives 3, at or above V1 gives 2, otherwise 1; the enemy uses App.enemyEvo+1.
		int evo = 1;

		//進化判定
		if(positionID == App.ENEMY_POSITION_ID){
			evo = App.enemyEvo+1;
		}else{
			if(App.charaNum[mapID] >= App.charaEvoNumV2){
				evo = 3;
			}else if(App.charaNum[mapID] >= App.charaEvoNumV1){
				evo = 2;
			}else{
				evo = 1;
			}
		}

		key = string.Format(key,App.battleCharaMap[positionID]
		                    ,App.charaName[mapID % App.charaName.Length]
		                    ,evo
		                    ,animMode
		                    ,App.charaStatus[mapID,animMode-1].Substring(animCnt  / 10,1));
		if(nowSprite == key) return; //同じだったら取り返す
		nowSprite = key;

		if(sr == null){
			sr = transform.FindChild("Image").GetComponent<SpriteRenderer>();
		}

		// Sprites are cached per key, so each one is loaded from Resources once per instance.
		if(sprites == null){
			sprites = new Dictionary<string,Sprite>();
		}
		if(!sprites.ContainsKey(key)){
			sprites.Add(key, Resources.Load<Sprite>("Image/chara/"+key));
		}

		sr.sprite = sprites[key];
	}

	/// <summary>
	/// Picks one of the four enemy actions with equal chance.
	/// </summary>
	public void RandomAction(){
		int rand = Random.Range(0,4);
		switch(rand){
		case 0:
			ActionEnemy_1();
			break;
		case 1:
			ActionEnemy_2();
			break;
		case 2:
			ActionEnemy_3();
			break;
		case 3:
			ActionEnemy_4();
			break;
		}
	}
	//ランダム破壊
	public void ActionEnemy_1(){
		// Each occupied or already destroyed position gets a fresh 50/50 destroy flag, so a
		// position can also be restored; the cutter effect appears only where the flag is 1.
		for(int i=0;i<App.MY_CHARA.Length;i++){
			if(App.battleCharaMap[i] == 0 && App.battleDestroyMap[i] == 0){
				continue;
			}
			App.battleDestroyMap[i] = Random.Range(0,2);
			if(App.battleDestroyMap[i] == 0){
				continue;
			}
			GameObject effect = Util.CreateGameObject("Prefab/Effect/EffectCutter","EffectCutter",null);
			Vector3 pos = App.MY_CHARA[i].transform.position;
			effect.transform.position = new Vector3(pos.x,pos.y,-7f);
		}
	}

	//全体攻撃
	public void ActionEnemy_2(){
		// Destroys the first seven positions, skipping empty positions that aren't already
		// destroyed.
		for(int i=0;i<7;i++){
			if(App.battleCharaMap[i] == 0 && App.battleDestroyMap[i] == 0){
				continue;
			}
			App.battleDestroyMap[i] = 1;
		}
		GameObject effect = Util.CreateGameObject("Prefab/Effect/EffectImpact","EffectImpact",null);
	}

	//横攻撃
	public void ActionEnemy_3(){
		// Position numbers here are 1-based and turned into array indices below.
		int[] DESTROY_POSITION_ID = new int[]{2,3,6,7,9,10,14,15};
		for(int i=0;i<DESTROY_POSITION_ID.Length;i++){
			int position = DESTROY_POSITION_ID[i]-1;
			if(App.battleCharaMap[position] == 0 && App.battleDestroyMap[position] == 0){
				continue;
			}
			
			App.battleDestroyMap[position] = 1;
		}
		GameObject effect = Util.CreateGameObject("Prefab/Effect/EffectBeam1Way","EffectBeam1Way",null);
	}

	//縦攻撃
	public void ActionEnemy_4(){
		// Same as the horizontal attack, with positions 1, 4 and 5 added.
		int[] DESTROY_POSITION_ID = new int[]{1,2,3,4,5,6,7,9,10,14,15};
		for(int i=0;i<DESTROY_POSITION_ID.Length;i++){
			int position = DESTROY_POSITION_ID[i]-1;
			if(App.battleCharaMap[position] == 0 && App.battleDestroyMap[position] == 0){
				continue;
			}
			
			App.battleDestroyMap[position] = 1;
		}
		GameObject effect = Util.CreateGameObject("Prefab/Effect/EffectBeam2Way","EffectBeam2Way",null);
	}
}
