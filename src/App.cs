/*
 * Holds the whole game state in static fields and loads the CSV tables from Resources. LoadData
 * reads the chara, item and stage tables, puts the hero in slot 0, then calls LoadFloorData.
 * LoadFloorData fills the enemy slot and enemy stats from the row for the current stage, scaled by
 * 10^loopcnt. AddProd and AddDamage store changed values in User as they change, without saving to
 * disk. GetLang builds its key-to-text table on first use and keeps it afterwards.
 */
using System;
using System.Linq;
using UnityEngine;

namespace SylaRiaFramework {

	// ゲームの状態
	public static class App {

		//----------------------------------------------
		// 定数
		//----------------------------------------------
		public const int ENEMY_POSITION_ID = 15;	// battleCharaMapの最後（味方は0〜14）
		public const int charaEvoNumV1 = 25;
		public const int charaEvoNumV2 = 50;
		public const int ItemRecoveryCapsuleID = 0;
		public const int StoryPageMAX = 10;

		//----------------------------------------------
		// データ
		//----------------------------------------------
		public static string[][] chara;
		public static string[][] item;
		public static string[][] stagedata;

		// アニメーション用：味方20体とボス（キャラID 21〜26）
		public static string[] charaName = Enumerable.Range(1, 26)
			.Select(i => i == 1 ? "raion" : i <= 20 ? string.Format("chara{0:D2}", i) : string.Format("boss{0:D2}", i - 20)).ToArray();
		// 歩き・破壊・攻撃のコマ
		public static string[,] charaStatus = Frames(26, "abcd", "abcd", "abcd");

		//----------------------------------------------
		// 状態
		//----------------------------------------------
		public static long floor = 1, stopFloor;
		public static int stage = 1, loopcnt, winCnt, charaClassNum, touchID, spAttackID, backgroundID, stageID, tapCnt;
		public static int naviID, storyPage, selectStoryID, selectPopupCharaID, selectPopupItemID, enemyEvo;
		public static double prod, prodSpeed, prodBoostSpeed = 1, touchPower, highDamage, enemyGold;
		public static double enemyHP, EnemyMAXHP, friendHP, FriendMAXHP;
		public static float spAttackTimer, spAttackMax, boostTimer;
		public static int[] charaNum, itemNum, cntLookedStory;
		public static double[] charaSpeed;
		public static bool[] isTutorial, isAnnotation;
		/// <summary>
		/// Sixteen slots: 0 to 14 for allies, 15 (ENEMY_POSITION_ID) for the enemy.
		/// </summary>
		public static int[] battleCharaMap = new int[ENEMY_POSITION_ID + 1];
		public static int[] battleDestroyMap = new int[ENEMY_POSITION_ID + 1];
		public static GameObject[] MY_CHARA = new GameObject[ENEMY_POSITION_ID];
		public static GameObject BOSS, nowPopupObj, nowWindowObj;
		public static string sceneName, sharePath, selectPopupCharaMode;

		public static bool isInit, isFinish, isLoadingAnim, isClearAnim, isGameOverAnim, isStageStartAnim, isEffectAnim;
		public static bool isCoinGetAnim, isNextStageAnim, isRetryStageAnim, isStoryModeAnim, isTutorialPopupAnim;
		public static bool isNegativeFeedBack, isUpdatedCharaSpeed, isTouchAble, isTouchClock;

		//----------------------------------------------
		// メソッド
		//----------------------------------------------

		// csvを読み込む（ヘッダーなし、1行1件）
		public static void LoadData() {
			chara = Csv("csv/chara");
			item = Csv("csv/item");
			stagedata = Csv("csv/stage");
			// FENARINAA is 0, so slot 0 holds 1.
			battleCharaMap[0] = (int)CHARA_ID.FENARINAA + 1;	// 主人公は常に
			LoadFloorData();
		}

		static string[][] Csv(string path) {
			// A plain Split(',') with no quote handling, so a field that contains a comma becomes
			// two columns.
			return Lines(path).Select(line => line.Split(',')).ToArray();
		}

		static string[] Lines(string path) {
			// Removing "\r" lets both CRLF and LF files parse. A missing resource makes Load
			// return null, and .text then throws.
			return Resources.Load<TextAsset>(path).text.Replace("\r", "").Split('\n').Where(line => line != "").ToArray();
		}

		static string[,] Frames(int n, params string[] frames) {
			string[,] status = new string[n, frames.Length];
			for (int i = 0; i < n; i++)
				for (int j = 0; j < frames.Length; j++)
					status[i, j] = frames[j];
			return status;
		}

		// フロアの敵と背景
		public static void LoadFloorData() {
			// stage counts from 1. With HP 500 and loopcnt 2, EnemyMAXHP becomes 500 × 10^2 =
			// 50000.
			string[] row = stagedata[stage - 1];
			battleCharaMap[ENEMY_POSITION_ID] = int.Parse(row[(int)STAGE_CSV.ENEMY]);
			EnemyMAXHP = double.Parse(row[(int)STAGE_CSV.HP]) * Math.Pow(10, loopcnt);
			enemyHP = EnemyMAXHP;
			enemyGold = double.Parse(row[(int)STAGE_CSV.GOLD]) * Math.Pow(10, loopcnt);
			enemyEvo = int.Parse(row[(int)STAGE_CSV.EVO]);
			backgroundID = int.Parse(row[(int)STAGE_CSV.BG]);
		}

		public static void AddProd(double gold) {
			prod += gold;
			User.SetData<double>("prod", prod);
		}

		// 敵を倒したらtrue
		public static bool AddDamage(double delta) {
			// HP is clamped at 0. Once it reaches 0, every further call returns true and counts
			// another win.
			enemyHP = Math.Max(enemyHP + delta, 0);
			if (enemyHP > 0) return false;
			winCnt++;
			User.SetData<int>("winCnt", winCnt);
			return true;
		}

		// 味方が倒れたらtrue
		public static bool AddHurt(double delta) {
			friendHP = Math.Max(friendHP + delta, 0);
			return friendHP <= 0;
		}

		static System.Collections.Generic.Dictionary<string, string> lang;
		public static string GetLang(string key) {
			if (lang == null)
				lang = Lines("lang/" + User.languageDir).Where(line => line.IndexOf(',') > 0).ToDictionary(line => line.Substring(0, line.IndexOf(',')), line => line.Substring(line.IndexOf(',') + 1));
			return lang.TryGetValue(key, out string text) ? text : key;
		}

		public static string Rep(string text) {
			return text.Replace("%newline%", "\n");
		}

		public static string JudgeCharaEvo(int id) {
			// 30 copies give "v1_", 50 or more give "v2_", and 24 gives "".
			if (charaNum[id] >= charaEvoNumV2) return "v2_";
			if (charaNum[id] >= charaEvoNumV1) return "v1_";
			return "";
		}
	}
}
