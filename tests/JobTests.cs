// One test a job (GAPS.md's list), through the game's own scripts as the example's scenes join them.
using System.IO;
using System.Linq;
using SylaRiaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class JobTests {

	[Fact]
	public void J01_StartLoadsTitleAndATapOnTheBackgroundLoadsMain () {
		Fresh();
		Application.LoadLevel("Start");
		Engine.Frame(Dt);
		// After a single frame, the managers are initialised and 20 characters have been read.
		Assert.True(ManagerManager.instance.isInitedAllManager);
		Assert.Equal(20, App.chara.Length);
		RunUntil(() => Find("TitleView") != null);
		// The tap image starts disabled and is enabled later; only after that is the background
		// tapped.
		Assert.False(Get<Image>("Tap").enabled);
		RunUntil(() => Get<Image>("Tap").enabled);
		Tap(Screen.width / 2, Screen.height / 2);
		Assert.NotNull(Find("GameRoot"));
		Assert.Null(Find("TitleView"));
		// TitleScreen may outlive the tap. It must be gone within 5 seconds, which is 150 frames
		// of Dt.
		RunUntil(() => Find("TitleScreen") == null, 5);
		Assert.True(App.isInit);
	}

	[Fact]
	public void J02_GameRootReadsTheBindsShowsLoadingAndInitialisesFromTheCsv () {
		ToTitle();
		Tap(Screen.width / 2, Screen.height / 2);
		// One frame after the tap, while loading is still running, the scene name is already
		// LoadingScene.
		Engine.Frame(Dt);
		Assert.Equal("LoadingScene", App.sceneName);
		GameRoot root = Get<GameRoot>("GameRoot");
		// floorRange is a private instance field, so it is read through reflection.
		Assert.Equal(new[] { 1, 20, 21, 50, 51, 9999 }, (int[])typeof(GameRoot).GetField("floorRange", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(root));
		Assert.True(App.isInit);
		Assert.Equal(new[] { 1, 1, 1, -1 }, App.charaNum.Take(4));
		Assert.Equal(-2, App.charaNum[19]);
		Assert.Equal(new[] { 0, 0, -1 }, App.itemNum);
		Assert.Equal(1, App.touchPower);
		long saved = 0;
		// The floor is also in the save, and it is read back as a long through User.GetData.
		User.GetData("floor", ref saved);
		Assert.Equal(1, saved);
	}

	[Fact]
	public void J03_LoadingDownloadsTheZipsWithGaugeAndCountThenIconsLoad () {
		ToTitle();
		Tap(Screen.width / 2, Screen.height / 2);
		// For every frame in which LoadingRoot exists, this records how many of the eight gauge
		// hearts are shown. Seeing both 1 and 8 shows the gauge passed through its first and last
		// step.
		var hearts = new System.Collections.Generic.HashSet<int>();
		RunUntil(() => {
			if (Find("LoadingRoot") != null)
				hearts.Add(Enumerable.Range(1, 8).Count(i => Find("load_gageheart" + i).GetComponent<Renderer>().enabled));
			return App.sceneName == "HomeScene";
		});
		Assert.Contains(1, hearts);
		Assert.Contains(8, hearts);
		// The label found anywhere under GameRoot must read 2/2 once loading ends.
		Assert.Equal("2/2", Find("GameRoot").transform.FindDeep("ShowDownloadZIP", true).GetComponent<Text>().text);
		Assert.Null(Find("LoadingRoot"));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "se", "se_blank.wav")));
		// The stub's Sprite.Create names each sprite after its texture, so these names show which
		// image file was loaded.
		Assert.Equal("chara_icon01", Util.GetSprite("icon/chara_icon01.png", Util.center, false).name);
		Assert.Equal("item_thum_3", Util.GetSprite("item_popup/item_thum_3.png", Util.center, false).name);
	}

	[Fact]
	public void J04_TheBattleDrainsBothSidesClearsFloorsAndEndsInAGameOver () {
		ToBattle();
		Assert.Equal(15, App.prodSpeed);
		// Over one second, about 30 frames, enemy HP falls by about 15 and friend HP by about 4.
		// The ranges absorb a 31st frame, which would give 15.5 and about 4.13.
		double enemy = App.enemyHP, friend = App.friendHP;
		Run(1);
		Assert.InRange(enemy - App.enemyHP, 14, 16);
		Assert.InRange(friend - App.friendHP, 3.8, 4.2);
		// Once floor 2 is reached, prod is 10 and both sides are back at 100. Floor 2 is in the
		// save, and floor_cnt_0 is 1 in PlayerPrefs.
		RunUntil(() => App.floor == 2);
		Assert.Equal(10, App.prod);
		Assert.Equal(100, App.enemyHP);
		Assert.Equal(100, App.friendHP);
		Assert.True(App.highDamage > 0);
		long saved = 0;
		User.GetData("floor", ref saved);
		Assert.Equal(2, saved);
		Assert.Equal(1, PlayerPrefs.GetInt("floor_cnt_0"));

		// With 1 HP left, the battle ends in a game over. CloseTutorials waits for GameOverPopup
		// and closes any tutorial page on the way, and the floor stays at 2.
		App.friendHP = 1;
		CloseTutorials(() => Find("GameOverPopup") != null);
		Assert.True(App.isRetryStageAnim);
		Assert.Same(Find("GameOverPopup"), App.nowPopupObj);
		Assert.Equal(2, App.floor);
	}

	[Fact]
	public void J05_BossAndNaviTutorialsShowTheirPagesOnce () {
		ToBattle();
		// Floor 10 brings the boss tutorial. Two pages are closed before its PlayerPrefs key
		// appears.
		App.floor = 10;
		Assert.Equal(2, CloseTutorials(() => PlayerPrefs.HasKey("looked_tutorial_boss_popup_complete")));
		// Setting naviID shows story_popup01 on the next frame, and closing its single page sets
		// naviID back to 0.
		App.naviID = 3;
		Engine.Frame(Dt);
		Assert.Equal("story_popup01", App.nowPopupObj.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, CloseTutorials(() => App.naviID == 0));
		App.floor = 20;
		// At floor 20, no tutorial comes back within half a second. The test uses == null rather
		// than Assert.Null because the stub's Object equals null once destroyed, even though the
		// reference itself stays set.
		Run(0.5f);
		Assert.True(App.nowPopupObj == null);
	}

	[Fact]
	public void J06_FightBossGoesBackOneFloorAndReturnsToTheStoppedFloor () {
		ToBattle();
		// Floor, stage and stop floor are all set to 3 and copied to the save. After one frame,
		// the button offers to go back a floor, shown in red.
		App.floor = 3; App.stage = 3; App.stopFloor = 3;
		UserDataManager.instance.AppToUser();
		Engine.Frame(Dt);
		FightBoss fight = Get<FightBoss>("FightBoss");
		Text label = Find("fight_boss_text").GetComponent<Text>();
		Assert.Equal("フロアを戻る", label.text);
		Assert.Equal(new Color(1, 0, 0, 1), Get<Image>("FightBoss").color);

		// The first click drops to floor 2 and sets the negative feedback flag. The label is blank
		// for a frame, and four tutorial pages must be closed before it reads ボスに挑む in light blue.
		fight.OnClick();
		Assert.Equal(2, App.floor);
		Assert.True(App.isNegativeFeedBack);
		Engine.Frame(Dt);
		Assert.Equal("", label.text);
		Assert.Equal(4, CloseTutorials(() => label.text == "ボスに挑む"));
		Assert.Equal(new Color(0.5f, 0.5f, 1, 1), Get<Image>("FightBoss").color);

		// The second click returns to the stopped floor 3, clears the flag, and EnemyMAXHP is 150
		// there.
		fight.OnClick();
		Assert.Equal(3, App.floor);
		Assert.False(App.isNegativeFeedBack);
		Assert.Equal(150, App.EnemyMAXHP);
	}

	[Fact]
	public void J07_CharaContentsShowsLevelsIconsAndBossStoriesAndSetsThePowers () {
		ToBattle();
		// As first shown: AutoProd1 is at level 1, AutoProd3 has a half-transparent icon,
		// AutoProd10's button is disabled and the boss icon is black.
		GameObject p1 = Find("AutoProd1"), p3 = Find("AutoProd3"), p10 = Find("AutoProd10"), boss = Find("BOSS0");
		Assert.Equal("Lv.1", p1.GetComponentInChildren<Text>().text);
		Assert.Equal("chara_icon02", p1.GetComponent<Image>().sprite.name);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), p3.GetComponent<Image>().color);
		Assert.Equal("chara_iconS_11", p10.GetComponent<Image>().sprite.name);
		Assert.False(p10.GetComponent<Button>().enabled);
		Assert.Equal(new Color(0, 0, 0, 1), boss.GetComponent<Image>().color);

		// After about three frames, the boss icon turns white with its own sprite and AutoProd1
		// shows level 30 with a new icon. touchPower becomes 5, the value given to charaNum[0],
		// and prodSpeed rises from J04's 15 to 305.
		App.cntLookedStory[2] = 1;
		App.charaNum[0] = 5;
		App.charaNum[1] = 30;
		Run(0.1f);
		Assert.Equal(new Color(1, 1, 1, 1), boss.GetComponent<Image>().color);
		Assert.Equal("charaboss_icon01", boss.GetComponent<Image>().sprite.name);
		Assert.Equal("Lv.30", p1.GetComponentInChildren<Text>().text);
		Assert.Equal("chara_icon02_v1", p1.GetComponent<Image>().sprite.name);
		Assert.Equal(5, App.touchPower);
		Assert.Equal(305, App.prodSpeed);
	}

	[Fact]
	public void J08_CharacterAndItemPopupsDescribeTheSelection () {
		ToBattle();
		App.selectPopupCharaID = 1;
		// These popups are built by hand from their parts. Their texts and sprites are filled
		// during the following 0.3 seconds, about nine frames.
		GameObject popup = GameScenes.Make("CharaPopup").With<SpriteRenderer>().With<CharaPopupBG>();
		TextMesh mes = GameScenes.Make("Mes", popup).With<TextMesh>().With<CharaPopupMes>().GetComponent<TextMesh>();
		GameObject buy = GameScenes.Make("Buy", popup).With<SpriteRenderer>().With<BoxCollider2D>().With<CharaButtonBuy>();
		Run(0.3f);
		Assert.Equal("chara0201_01_a", popup.GetComponent<SpriteRenderer>().sprite.name);
		// Carriage returns are removed so the comparison holds whatever line ends the text
		// carries.
		Assert.Equal("見習い仲間02\n見習い仲間02\n毎秒 10\n次のレベル 11棋力　所持 Lv.1\n", mes.text.Replace("\r", ""));
		Assert.True(buy.GetComponent<BoxCollider2D>().enabled);
		// Character 3 starts with charaNum -1 (see J02). Its text changes and its buy collider is
		// disabled.
		App.selectPopupCharaID = 3;
		Run(0.3f);
		Assert.Contains("見習い仲間03を育てると仲間になります", mes.text);
		Assert.False(buy.GetComponent<BoxCollider2D>().enabled);

		App.selectPopupItemID = 0;
		GameObject item = GameScenes.Make("ItemPopup");
		TextMesh itemMes = GameScenes.Make("Mes", item).With<TextMesh>().With<ItemPopupMes>().GetComponent<TextMesh>();
		GameObject thum = GameScenes.Make("Thum", item).With<SpriteRenderer>().With<ItemPopupThum>();
		GameObject itemBuy = GameScenes.Make("Buy", item).With<SpriteRenderer>().With<BoxCollider2D>().With<ItemButtonBuy>();
		Engine.Frame(Dt);
		Assert.Equal("味方のHPを全回復します\n所持しています\n", itemMes.text.Replace("\r", ""));
		Assert.Equal("item_thum_1", thum.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(itemBuy.GetComponent<BoxCollider2D>().enabled);
		// Setting itemNum[0] to 1 disables the item's buy collider on the next frame.
		App.itemNum[0] = 1;
		Engine.Frame(Dt);
		Assert.False(itemBuy.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void J09_CharaAnimPlaysItsStatesAndSpritesAndTheEnemyActions () {
		ToBattle();
		GameObject hero = GameObject.Find("Chara_0").transform.FindChild("Chara").gameObject;
		Animator animator = hero.GetComponent<Animator>();
		// The stub's IsName strips a leading Base. from both names, so bare and prefixed state
		// names compare equal, here and below.
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("battle_mychara_entry"));
		Engine.Frame(Dt);
		Assert.Equal("boss0101_01_a", App.BOSS.GetComponent<SpriteRenderer>().sprite.name);

		animator.Play("Base.battle_mychara_walk");
		// A tap at the screen corner, taking two frames, moves the hero into the attack state.
		Tap(0, 0);
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Base.battle_hero_attack_1"));
		// SendMessage passes the boxed 0 to the method's single parameter, and Engine.Call finds
		// the method even if it is private.
		hero.SendMessage("ChangeSpriteAttack", 0);
		Run(0.1f);
		Assert.Equal("raion01_03_a", hero.transform.FindChild("Image").GetComponent<SpriteRenderer>().sprite.name);
		// Fifteen EffectTishibuki objects are created, and after one frame 11 tagged objects
		// remain. EffectTishibuki's statics are among those Fresh restores, so this count starts
		// over in each test.
		for (int i = 0; i < 15; i++) Util.CreateGameObject("Prefab/Effect/EffectTishibuki", "EffectTishibuki", null);
		Engine.Frame(Dt);
		Assert.Equal(11, GameObject.FindGameObjectsWithTag("Tishibuki").Length);

		App.charaClassNum = 3;
		// Either 2 or 3 is accepted as the new entry for position 4.
		Find("Chara_4").transform.FindChild("Chara").gameObject.SendMessage("AtDestroy");
		Assert.Contains(App.battleCharaMap[4], new[] { 2, 3 });

		// ActionEnemy_4, sent to the boss's parent, sets positions 0 and 4 of battleDestroyMap
		// before the call returns.
		App.BOSS.transform.parent.gameObject.SendMessage("ActionEnemy_4");
		Assert.Equal(1, App.battleDestroyMap[0]);
		Assert.Equal(1, App.battleDestroyMap[4]);
		// Objects passed to Object.Destroy leave only at the end of an Engine.Frame, so the check
		// comes after one frame.
		Find("EffectBeam2Way").SendMessage("AnimEnd");
		Engine.Frame(Dt);
		Assert.Null(Find("EffectBeam2Way"));
		Engine.Frame(Dt);
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("battle_mychara_destroy"));

		// A tiny enemy HP lets the next hit clear the floor. One frame later, the boss plays its
		// destroy state and the hero its win state.
		App.enemyHP = 0.01;
		RunUntil(() => App.isClearAnim);
		Engine.Frame(Dt);
		Assert.True(App.BOSS.transform.parent.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("battle_mychara_destroy"));
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("battle_mychara_win"));
	}

	[Fact]
	public void J10_TheHudShowsTheBattle () {
		ToBattle();
		// A 65.5-second boost at ×2.5: prodSpeed 15 gives 37.5, shown as 毎秒 37. After 0.3 seconds,
		// about 65.2 seconds remain, shown as 01:05.
		Boost(65.5f);
		App.floor = 123;
		App.backgroundID = 2;
		App.isEffectAnim = true;
		Run(0.3f);
		// The gauge is compared with the HP ratio only to one decimal place.
		Assert.Equal((float)(App.enemyHP / App.EnemyMAXHP), Get<Image>("EnemyHP").fillAmount, 1);
		Assert.Equal(Calc.FormatDoubleUnit(App.friendHP, false) + "/100", Get<Text>("FriendHPText").text);
		Assert.EndsWith("/100", Get<Text>("EnemyHPText").text);
		// Digit objects named 100, 10 and 1 show sprites named after each digit of floor 123.
		Assert.Equal("123", string.Concat(new[] { "100", "10", "1" }.Select(d => Find(d).GetComponent<SpriteRenderer>().sprite.name)));
		Assert.Equal("棋力\u30000", Get<TextMesh>("ProdCounter").text);
		Assert.Equal("毎秒 37（ブースト×2.5）", Get<TextMesh>("SpeedCounter").text);
		Assert.Equal("ブースト残り時間 01:05", Get<Text>("BoostTimer").text);
		Assert.Equal("09:59", Get<Text>("SPTimer").text);
		Assert.False(Get<BoxCollider2D>("EffectGage").enabled);
		Assert.True(Get<Animator>("SpecialAnimation").GetCurrentAnimatorStateInfo(0).IsName("effect_1"));
		Assert.Equal("Stage02", Get<SpriteRenderer>("StageBG").sprite.name);
		Assert.Equal("フロアを戻る", Get<Text>("FloorLabel").text);

		// With spAttackTimer at 0, the special gauge is full and its collider is enabled.
		User.SetData("spAttackTimer", 0f);
		Run(0.1f);
		Assert.True(Get<BoxCollider2D>("EffectGage").enabled);
		Assert.Equal(1, Get<Image>("EffectGage").fillAmount);

		// A damage number made by hand has risen within a second and is destroyed by about 2.1
		// seconds. num == null then holds through the stub's fake null.
		GameObject num = GameScenes.Make("DamageDispNum").With<Text>().With<DamageDispNum>();
		Run(1);
		Assert.True(num.transform.position.y > 0);
		Run(1.1f);
		Assert.True(num == null);
	}

	[Fact]
	public void J11_SettingsMoveTheVolumesAndTheTimeScale () {
		ToBattle();
		// The sliders start at 1, and the new values reach SoundManager after one frame.
		Assert.Equal(1, Get<Slider>("BGMSlider").value);
		Get<Slider>("BGMSlider").value = 0.3f;
		Get<Slider>("SESlider").value = 0.6f;
		Engine.Frame(Dt);
		Assert.Equal(0.3f, SoundManager.instance.volume.BGM);
		Assert.Equal(0.6f, SoundManager.instance.volume.SE);

		ButtonSpeedUp speedUp = Get<ButtonSpeedUp>("ButtonSpeedUp");
		// The button toggles Time.timeScale between 5 and 1 and relabels itself. At 5, each
		// Engine.Frame of Dt advances Time.time by 5/30 of a second, and Engine.Reset puts the
		// scale back to 1 for the next test.
		speedUp.OnClick();
		Assert.Equal(5, Time.timeScale);
		Assert.Equal("SpeedReset", Find("ButtonSpeedUp").transform.FindChild("Text").GetComponent<Text>().text);
		speedUp.OnClick();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void J12_PopupsShowTheirTextsImagesAndClose () {
		ToBattle();
		App.selectPopupCharaID = 20;
		TextMesh boss = GameScenes.Make("BossPopup").With<TextMesh>().With<BossPopupMes>().GetComponent<TextMesh>();
		App.floor = 5;
		// At floor 5, the game over popup offers 4階に戻る and a continue from floor 5. The share path
		// is clear_raion01 after one frame and lose_boss18 once the other popups have run.
		GameObject over = Util.CreatePopup("Prefab/Popup/GameOverPopup", "GameOverPopup", null, true);
		Engine.Frame(Dt);
		Assert.Equal("clear_raion01", App.sharePath);
		App.battleCharaMap[App.ENEMY_POSITION_ID] = 26; App.enemyEvo = 2;
		GameObject next = Util.CreateGameObject("Prefab/Popup/NextStagePopup", "NextStagePopup", null);
		GameObject navi = GameScenes.Make("NaviPopup");
		foreach (string b in new[] { "Button_1", "Button_2" }) GameScenes.Make(b, navi).With<Image>();
		GameScenes.Make("bg_popup", navi).With<SpriteRenderer>();
		navi.With<NaviPopup>();
		GameObject anim = GameScenes.Make("Popup").With<Animator>().With<PopupAnim>();
		// The lose image path is seen only in console output, so Log captures what these frames
		// write.
		string log = Log(() => Run(0.1f));
		Assert.Contains("/Image/lose_popup/lose_boss18.png", log);
		Assert.NotNull(next.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("ボス01が現れた！\n倒すと物語が進みます", boss.text);
		Assert.NotNull(over.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("4階に戻る", over.GetComponentInChildren<GameOverBackStageButtonMes>().GetComponent<Text>().text);
		Assert.Equal("チップ1枚で5階から再開\n（所持チップ 0）", over.GetComponentInChildren<GameOverContinueStageButtonMes>().GetComponent<Text>().text.Replace("\r", ""));
		Assert.Equal("bt_tutorial2", navi.transform.FindDeep("Button_2").GetComponent<Image>().sprite.name);
		Assert.Equal("re_explain_popup01", navi.transform.FindDeep("bg_popup").GetComponent<SpriteRenderer>().sprite.name);
		navi.GetComponent<NaviPopup>().OnClickExplain02();
		Assert.Equal(2, App.naviID);
		anim.SendMessage("NotBuyAnim");
		Assert.True(anim.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("NotBuy"));
		Assert.Equal("lose_boss18", App.sharePath);

		// With the share tutorial's key already at 1, opening and closing its page raises it to 2.
		PlayerPrefs.SetInt("looked_tutorial_share_popup_complete", 1);
		TutorialController.instance.PopupChange(1, "share_popup");
		App.nowPopupObj.GetComponent<TutorialPopup>().OnClose();
		Assert.Equal(2, PlayerPrefs.GetInt("looked_tutorial_share_popup_complete"));
		GameObject share = GameScenes.Make("SharePopupThum").With<SpriteRenderer>().With<SharePopupThum>();
		Run(0.2f);
		Assert.Equal("src", share.GetComponent<SpriteRenderer>().sprite.name);
		// The share thumbnail is scaled by 275 over the screen height.
		Assert.Equal(275f / Screen.height, share.transform.localScale.x);
	}

	[Fact]
	public void J13_StoryButtonShowsAStoryAndStoryModeReturnsWhenItEnds () {
		ToBattle();
		// The story button starts disabled. At stage 8, a newly made StoryButton turns its
		// collider on after one frame.
		Assert.False(Get<BoxCollider2D>("StoryButton").enabled);
		App.stage = 8;
		GameObject button = GameScenes.Make("StoryButton2").With<SpriteRenderer>().With<BoxCollider2D>().With<StoryButton>();
		Engine.Frame(Dt);
		Assert.True(button.GetComponent<BoxCollider2D>().enabled);

		// After the change to StoryModeScene and the closing of the story page, about three frames
		// bring the game back to HomeScene with the story flag cleared.
		App.isStoryModeAnim = true;
		CameraUtility.instance.SceneTrans("StoryModeScene");
		Engine.Frame(Dt);
		TutorialController.instance.PopupChange(1, "story");
		App.nowPopupObj.GetComponent<TutorialPopup>().OnClose();
		Run(0.1f);
		Assert.False(App.isStoryModeAnim);
		Assert.Equal("HomeScene", App.sceneName);
	}

	[Fact]
	public void J14_FollowersTrackTheCameraAndTheFooterAndTheInputManagerGetsMessages () {
		ToTitle();
		// The Cover transform is kept from the title screen and checked again in the home scene.
		Transform cover = Find("Cover").transform;
		Tap(Screen.width / 2, Screen.height / 2);
		RunUntil(() => App.sceneName == "HomeScene");
		Run(0.1f);
		// The stub's Transform.position ignores parents, so each match below comes from a script
		// copying positions. Cover sits 0.5 further in z than the camera, Background and SubCamera
		// line up with it, and CharaShopCanvas sits 200 above the footer.
		Vector3 cam = Camera.main.transform.position;
		Assert.Equal(cam.z + 0.5f, cover.position.z);
		Assert.Equal(cam.x, cover.position.x);
		Assert.Equal(cam.y, Find("Background").transform.position.y);
		Assert.Equal(cam.x, Find("SubCamera").transform.position.x);
		Assert.Equal(Find("Footer").transform.position.y + 200, Find("CharaShopCanvas").transform.position.y);
		Assert.Equal(Find("Footer").transform.position.x, Find("FooterShadow").transform.position.x);
		Assert.Equal("HomeScene", Find("FooterShadow").transform.parent.name);
		Assert.Equal("bt_home_on", Get<SpriteRenderer>("HomeButton").sprite.name);
		// The blocker rejects a raycast at the origin.
		Assert.False(Get<IgnoreTouch>("Blocker").IsRaycastLocationValid(new Vector2(0, 0), Camera.main));

		// A receiver added to InputManager gets the method name and parameter set on the shop
		// button.
		Receiver receiver = Find("InputManager").AddComponent<Receiver>();
		SendInputManager send = Get<SendInputManager>("ShopButton");
		send.method = "Ping"; send.isParam = true; send.param = "shop";
		send.OnClick();
		Assert.Equal("shop", receiver.got);
	}

	/// <summary>
	/// Ping is private, but Engine.Call still finds it, because it searches non-public methods that
	/// take at most one parameter.
	/// </summary>
	public class Receiver : MonoBehaviour {
		public string got;
		void Ping (string param) { got = param; }
	}
}
