// The rules, branches and error paths that the jobs rest on.
using System;
using System.IO;
using SylaRiaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// xUnit facts that drive the game through the static helpers from Game and then check the static
/// App state, PlayerPrefs and the text captured by Log. Each fact first sets up a scene with
/// ToBattle, ToTitle or Fresh. GoTo and ClearNow then act on that running game, so they only make
/// sense after that setup. Many facts check side effects, such as interstitials, dialogs and
/// download errors, by searching the captured log.
/// </summary>
public class RuleTests {

	/// <summary>
	/// Leaves the enemy a sliver of HP so the next hit wins. It then steps frames until the clear
	/// animation is over and a new enemy with more than 1 HP is up, or until a next-stage animation
	/// starts.
	/// </summary>
	static void ClearNow () {
		App.enemyHP = 0.01;
		RunUntil(() => !App.isClearAnim && App.enemyHP > 1 || App.isNextStageAnim);
	}

	/// <summary>
	/// Splits a floor into a stage within a row of ten and a loop count. Floor 10 gives stage 10
	/// and loop 0; floor 11 gives stage 1 and loop 1. The state is then reloaded and copied to the
	/// user data, and the boss popup tutorial is marked as seen so it does not interrupt the fact.
	/// </summary>
	static void GoTo (long floor) {
		App.floor = floor;
		App.stage = (int)((floor - 1) % 10) + 1;
		App.loopcnt = (int)((floor - 1) / 10);
		App.LoadFloorData();
		UserDataManager.instance.AppToUser();
		PlayerPrefs.SetInt("looked_tutorial_boss_popup_complete", 1);
	}

	/// <summary>
	/// The floor 10 enemy has 1500 max HP. Clearing it sets loopcnt to 1 and stage to 0, selects
	/// story 2 with a zero look count and sets prod to 300. One more frame opens the
	/// NextStagePopup.
	/// </summary>
	[Fact]
	public void AClearAtTheLastStageRowLoopsOpensItsStoryAndShowsTheNextStagePopup () {
		ToBattle();
		GoTo(10);
		Assert.Equal(1500, App.EnemyMAXHP);
		ClearNow();
		Assert.Equal(1, App.loopcnt);
		Assert.Equal(0, App.stage);
		Assert.Equal(2, App.selectStoryID);
		Assert.Equal(0, App.cntLookedStory[2]);
		Assert.Equal(300, App.prod);
		Engine.Frame(Dt);
		Assert.Same(Find("NextStagePopup"), App.nowPopupObj);
	}

	/// <summary>
	/// With isNegativeFeedBack set, a clear on floor 4 keeps the floor and refills the enemy to 400
	/// HP.
	/// </summary>
	[Fact]
	public void AClearWhileBackOnALowerFloorStaysOnThatFloor () {
		ToBattle();
		GoTo(4);
		App.isNegativeFeedBack = true;
		ClearNow();
		Assert.Equal(4, App.floor);
		Assert.Equal(400, App.enemyHP);
	}

	/// <summary>
	/// During the boost prodSpeed reads 37.5; half a second later it is back to 15.
	/// </summary>
	[Fact]
	public void ABoostThatRunsOutBringsTheProdSpeedBackToTheCharactersSum () {
		ToBattle();
		Boost(0.2f);
		Engine.Frame(Dt);
		Assert.Equal(37.5, App.prodSpeed);
		Run(0.5f);
		Assert.Equal(15, App.prodSpeed);
	}

	/// <summary>
	/// On floor 1 the click keeps the floor and records it in stopFloor. From floor 11 one click
	/// drops to floor 10 (1500 max HP). After the start animation, the next click returns to floor
	/// 11, stage 1 of loop 1, with 1000 max HP.
	/// </summary>
	[Fact]
	public void FightBossStaysOnFloorOneAndCrossesTheStageLoop () {
		ToBattle();
		FightBoss fight = Get<FightBoss>("FightBoss");
		fight.OnClick();
		Assert.Equal(1, App.floor);
		Assert.Equal(1, App.stopFloor);
		Run(0.3f);

		App.isNegativeFeedBack = false;
		GoTo(11);
		fight.OnClick();
		Assert.Equal(10, App.floor);
		Assert.Equal(1500, App.EnemyMAXHP);
		CloseTutorials(() => !App.isStageStartAnim);
		fight.OnClick();
		Assert.Equal(11, App.floor);
		Assert.Equal(1, App.stage);
		Assert.Equal(1, App.loopcnt);
		Assert.Equal(1000, App.EnemyMAXHP);
	}

	[Fact]
	public void AGameOverShowsItsTutorialOnceAndOnATenthFloorAnInterstitial () {
		ToBattle();
		GoTo(10);
		// With 1 friend HP the next enemy hit ends the run; the count that CloseTutorials returns
		// is checked against five tutorial pages.
		App.friendHP = 1;
		int pages = 0;
		string log = Log(() => pages = CloseTutorials(() => Find("GameOverPopup") != null));
		Assert.Equal(5, pages);
		Assert.True(PlayerPrefs.HasKey("looked_tutorial_gameover_popup_complete"));
		Assert.Contains("ShowInterstitial: floor_inter", log);

		// A GameOverPopup made on floor 11 hides its continue button and its back button text
		// names floor 11.
		GoTo(11);
		GameObject popup = Util.CreatePopup("Prefab/Popup/GameOverPopup", "GameOverPopup2", null, true);
		Engine.Frame(Dt);
		Assert.False(popup.transform.FindChild("ContinueButton").gameObject.activeSelf);
		Assert.Equal("11階に戻る", popup.GetComponentInChildren<GameOverBackStageButtonMes>().GetComponent<Text>().text);
	}

	[Fact]
	public void ClearsCountInterstitialsByFloorAndWinsAndAskForAReviewOnce () {
		// floor_cnt_0 starts at 4 and winCnt at 9, so this one clear triggers both interstitials,
		// resets the counter to 0 and opens the review dialog, and answering yes opens a URL.
		ToBattle(() => PlayerPrefs.SetInt("floor_cnt_0", 4));
		App.winCnt = 9;
		User.SetData("winCnt", 9);
		string log = Log(ClearNow);
		Assert.Contains("ShowInterstitial: floor_inter", log);
		Assert.Contains("ShowInterstitial: destroy_inter", log);
		Assert.Equal(0, PlayerPrefs.GetInt("floor_cnt_0"));
		Assert.Contains("Dialog: ゲームを楽しんでいますか？", log);
		Assert.Contains("OpenURL", Log(() => { DialogManager.instance.Answer(true); Run(0.1f); }));

		// The second clear shows neither again and only raises the counter to 1.
		log = Log(ClearNow);
		Assert.DoesNotContain("Dialog:", log);
		Assert.DoesNotContain("ShowInterstitial", log);
		Assert.Equal(1, PlayerPrefs.GetInt("floor_cnt_0"));
	}

	[Fact]
	public void GoingDownAFloorShowsTheBackFloorTutorialOnceAndNaviOneShowsItAgain () {
		ToBattle();
		// Dropping from floor 3 to 2 opens the four-page back-floor tutorial. Dropping again to 1
		// opens nothing, while naviID 1 replays the same four pages.
		GoTo(3);
		Run(0.1f);
		GoTo(2);
		Assert.Equal(4, CloseTutorials(() => PlayerPrefs.HasKey("looked_tutorial_backfloor_popup_complete")));
		GoTo(1);
		Run(0.2f);
		Assert.True(App.nowPopupObj == null);
		App.naviID = 1;
		Assert.Equal(4, CloseTutorials(() => App.naviID == 0));
	}

	[Fact]
	public void AMissingServerFileIsLoggedAndSkipped () {
		// The server folder is copied into a fresh temporary root so that deleting files leaves
		// the build output intact. APP_ROOT is reset in finally so later facts use the default
		// root.
		string root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "server"), "*", SearchOption.AllDirectories)) {
			string to = root + file.Substring(Path.Combine(AppContext.BaseDirectory, "server").Length);
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(file, to);
		}
		File.Delete(Path.Combine(root, "zip", "item_popup", "slice.txt"));
		File.Delete(Path.Combine(root, "zip", "icon", "icon.zip.2"));
		Environment.SetEnvironmentVariable("APP_ROOT", root);
		string log;
		try {
			ToTitle();
			log = Log(() => {
				Tap(Screen.width / 2, Screen.height / 2);
				RunUntil(() => App.sceneName == "HomeScene");
			});
		} finally {
			Environment.SetEnvironmentVariable("APP_ROOT", null);
		}
		Assert.Contains("item_popup/slice.txt", log);
		// After the missing slice.txt is logged, no Unzip follows. Neither missing archive yields
		// sprites, yet the se sound still reaches persistent data.
		Assert.DoesNotContain("Unzip", log.Substring(log.IndexOf("item_popup/slice.txt")));
		Assert.Contains("icon.zip.2", log);
		Assert.Null(Util.GetSprite("icon/chara_icon01.png", Util.center, false));
		Assert.Null(Util.GetSprite("item_popup/item_thum_1.png", Util.center, false));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "se", "se_blank.wav")));
	}

	[Fact]
	public void TheServerManagerRefusesWhileBusyAndKeepsPartsItHas () {
		ToBattle();
		ServerManager server = ServerManager.instance;
		// The first two requests are accepted, with status 0 and then 1. A third while busy is
		// refused, and 0.1 seconds later status is 2.
		Assert.True(server.Download(Server.APP_ROOT + "/zip/se/se", "se", "zip", 10f, 1));
		Assert.Equal(0, server.status);
		Assert.True(server.Download(Server.APP_ROOT + "/zip/none/none", "none", "zip", 10f, 1));
		Assert.Equal(1, server.status);
		Assert.False(server.Download(Server.APP_ROOT + "/zip/se/se", "se", "zip", 10f, 1));
		Run(0.1f);
		Assert.Equal(2, server.status);
	}

	[Fact]
	public void TouchesReachTheInputCallbacksAndAnEmptyTouchEndsOff () {
		ToTitle();
		string calls = "";
		InputManager2.instance.OnButtonDown = o => calls += "down:" + o.name + " ";
		InputManager2.instance.OnButtonOn = o => calls += "on ";
		InputManager2.instance.OnButtonUp = o => calls += "up:" + o.name + " ";
		InputManager2.instance.OnButtonOff = () => calls += "off ";
		// A held press over the background yields down, one on, then up. With the collider off, a
		// corner tap hits nothing and only fires off.
		Engine.Press(new Vector2(Screen.width / 2, Screen.height / 2));
		Engine.Frame(Dt);
		Engine.Frame(Dt);
		Engine.Release();
		Engine.Frame(Dt);
		Assert.True(App.isTouchClock);
		Find("Bt_Bg").GetComponent<BoxCollider2D>().enabled = false;
		Tap(0, 0);
		Assert.Equal("down:Bt_Bg on up:Bt_Bg off ", calls);
	}

	[Fact]
	public void TheRulesOfDamageLanguageUnitsCostsEvolutionAndTheSave () {
		Fresh();
		App.LoadData();
		// AddDamage returns true only once HP runs out: -9 leaves 1, then -5 stops at 0 rather
		// than -4 and counts a win. AddHurt works the same way on friend HP.
		App.enemyHP = 10;
		Assert.False(App.AddDamage(-9));
		Assert.True(App.AddDamage(-5));
		Assert.Equal(0, App.enemyHP);
		Assert.Equal(1, App.winCnt);
		App.friendHP = 3;
		Assert.True(App.AddHurt(-4));
		Assert.Equal(0, App.friendHP);

		Assert.Equal("no_such_key", App.GetLang("no_such_key"));
		Assert.Equal("a\nb", App.Rep("a%newline%b"));
		// 123456789 keeps two units, or three with the triple form; a zero middle unit is dropped,
		// and the flag decides whether 1.5 keeps its fraction.
		Assert.Equal("1億2345万", Calc.FormatDoubleUnit(123456789, false));
		Assert.Equal("1億2345万6789", Calc.FormatTripleUnit(123456789));
		Assert.Equal("1億6789", Calc.FormatTripleUnit(100006789));
		Assert.Equal("1.5", Calc.FormatDoubleUnit(1.5, true));
		Assert.Equal("1", Calc.FormatDoubleUnit(1.5, false));
		Assert.Equal(13, Calc.CostChara(10, 2, 1));

		// Counts 24, 25 and 50 give no prefix, v1_ and v2_.
		App.charaNum = new[] { 24, 25, 50 };
		Assert.Equal(new[] { "", "v1_", "v2_" }, new[] { App.JudgeCharaEvo(0), App.JudgeCharaEvo(1), App.JudgeCharaEvo(2) });

		double value = 7;
		// A missing key leaves the value as it was, and the stored string "12.5" is read back as a
		// double.
		User.GetData("missing", ref value);
		Assert.Equal(7, value);
		User.SetData<string>("speed", "12.5");
		User.GetData("speed", ref value);
		Assert.Equal(12.5, value);
	}
}
