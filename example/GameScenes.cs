// The host's part that Unity's scene and prefab files would hold: the scenes "Start", "Title" and "Main" and the
// prefabs that the scripts create by path, with the objects and names that the scripts look up.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class GameScenes {

	public static readonly Vector3 HomePosition = new Vector3(5520, -8300);

	public static void Register () {
		// Each entry maps a name passed to Application.LoadLevel to a builder that creates that
		// scene's objects; "Start" holds the camera, ManagerManager and StartBehaviour.
		Engine.Scenes["Start"] = () => {
			MainCamera();
			Make("ManagerManager").With<ManagerManager>();
			Make("StartBehaviour").With<StartBehaviour>();
		};
		Engine.Scenes["Title"] = TitleScene;
		Engine.Scenes["Main"] = MainScene;

		// Keys must equal the full path passed to Resources.Load, such as the
		// "Prefab/Popup/TutorialPopup" that TutorialController uses; a path not listed here gives
		// an empty object named after its last segment.
		Engine.Prefabs["Prefab/LoadingRoot"] = () => {
			GameObject root = Make("LoadingRoot");
			// Eight SpriteRenderer children named load_gageheart1 to load_gageheart8, since i runs
			// from 1 through 8.
			for (int i = 1; i <= 8; i++) Make("load_gageheart" + i, root).With<SpriteRenderer>();
			return root;
		};
		Engine.Prefabs["Prefab/Popup/TutorialPopup"] = () => Make("TutorialPopup").With<SpriteRenderer>().With<TutorialPopup>();
		Engine.Prefabs["Prefab/Popup/NextStagePopup"] = () => Make("NextStagePopup").With<SpriteRenderer>().With<NextStagePopupBG>();
		Engine.Prefabs["Prefab/Popup/GameOverPopup"] = () => {
			GameObject popup = Make("GameOverPopup").With<SpriteRenderer>().With<GameOverPopupBG>();
			// Nested Make calls build a chain: this Text sits under BackButton, which sits under
			// the popup. The continue text is one level deeper, under ContinueButton/Label.
			Make("Text", Make("BackButton", popup)).With<Text>().With<GameOverBackStageButtonMes>();
			Make("Text", Make("Label", Make("ContinueButton", popup))).With<Text>().With<GameOverContinueStageButtonMes>();
			return popup;
		};
		Engine.Prefabs["Prefab/Effect/EffectTishibuki"] = () => Tagged(Make("EffectTishibuki").With<EffectTishibuki>(), "Tishibuki");
		Engine.Prefabs["Prefab/Effect/EffectCutter"] = () => Make("EffectCutter").With<EffectCutter>();
		Engine.Prefabs["Prefab/Effect/EffectImpact"] = () => Make("EffectImpact").With<EffectImpact>();
		Engine.Prefabs["Prefab/Effect/EffectBeam1Way"] = () => Make("EffectBeam1Way").With<EffectBeam1Way>();
		Engine.Prefabs["Prefab/Effect/EffectBeam2Way"] = () => Make("EffectBeam2Way").With<EffectBeam2Way>();
	}

	//----------------------------------------------
	// シーン
	//----------------------------------------------

	static void TitleScene () {
		MainCamera();
		GameObject title = Make("TitleController").With<TitleModel>().With<TitleView>().With<TitleController>();
		// The Tap child's Image is handed to TitleView by reference. Program looks up "Tap" and
		// taps the screen once that Image is enabled.
		title.GetComponent<TitleView>().uiImage_Tap = Make("Tap", title).AddComponent<Image>();
		// The box is Screen.width by Screen.height (640 by 1136 here) and centred at the origin,
		// where the camera also sits.
		Make("Bt_Bg").With<ButtonNavi>().AddComponent<BoxCollider2D>().size = new Vector2(Screen.width, Screen.height);
		Make("TitleScreen").With<SpriteRenderer>().With<TitleScreen>();
		Make("Cover").With<SpriteRenderer>().With<CoverManager>();
	}

	static void MainScene () {
		GameObject cam = MainCamera();
		Make("SubCamera").With<SubCameraController>().GetComponent<SubCameraController>().mainCamera = cam;
		Make("Background").With<FollowCamera>();

		GameObject root = Make("GameRoot").With<GameRoot>();
		GameObject loading = Make("LoadingScene", root).With<LoadingScene>();
		Make("ShowDownloadZIP", loading).With<Text>();
		Make("Annotation", loading).With<Text>();
		// CameraUtility.SceneTrans searches only GameRoot's direct children and moves the camera
		// to the chosen child's x and y, so StoryModeScene is viewed at (0, 3000).
		Make("StoryModeScene", root, 0, 3000).With<StoryManager>();

		GameObject home = Make("HomeScene", root, HomePosition.x, HomePosition.y);
		Make("StageBG", home).With<SpriteRenderer>().With<StageBGChanger>();
		// Fifteen allies in a 5-by-3 grid, with column i % 5 stepping 60 and row i / 5 stepping
		// 80: i = 7 gives x = 5520 - 300 + 120 = 5340 and y = -8300 - 100 + 80 = -8320.
		for (int i = 0; i < 15; i++) BattleChara("Chara_" + i, home, HomePosition.x - 300 + (i % 5) * 60, HomePosition.y - 100 + (i / 5) * 80);
		BattleChara("BOSS", home, HomePosition.x + 200, HomePosition.y);

		// HUD
		Make("EnemyHP", home).With<Image>().With<EnemyHP>();
		Make("EnemyHPText", home).With<Text>().With<EnemyHPText>();
		Make("FriendHP", home).With<Image>().With<FriendHP>();
		Make("FriendHPText", home).With<Text>().With<FriendHPText>();
		GameObject counter = Make("FloorCounter", home).With<FloorCounter>();
		foreach (string digit in new[] { "100", "10", "1" }) Make(digit, counter).With<SpriteRenderer>();
		Make("ProdCounter", home).With<TextMesh>().With<ProdCounter>();
		Make("SpeedCounter", home).With<TextMesh>().With<SpeedCounter>();
		Make("BoostTimer", home).With<Text>().With<BoostTimer>();
		Make("SPTimer", home).With<Text>().With<SPTimer>();
		GameObject gage = Make("EffectGage", home).With<Image>().With<BoxCollider2D>().With<EffectGage>();
		Make("Circle", gage).With<SpriteRenderer>();
		Make("SpecialAnimation", home).With<Animator>().With<SpecialAnimation>();
		GameObject fight = Make("FightBoss", home).With<Button>().With<Image>().With<FightBoss>();
		Make("fight_boss_text", fight).With<Text>();
		Make("StoryButton", home).With<SpriteRenderer>().With<BoxCollider2D>().With<StoryButton>();
		Make("TouchProd", home).With<TouchProd>();
		Make("HomeButton", home).With<SpriteRenderer>().With<DispHomeButtonChange>().GetComponent<DispHomeButtonChange>().sprites =
			new[] { Resources.Load<Sprite>("Image/UI/bt_home"), Resources.Load<Sprite>("Image/UI/bt_home_on") };
		GameObject speedUp = Make("ButtonSpeedUp", home).With<Button>().With<ButtonSpeedUp>();
		Make("Text", speedUp).With<Text>();
		Make("BGMSlider", home).With<Slider>().With<BGMChanger>();
		Make("SESlider", home).With<Slider>().With<SEChanger>();
		// Set writes the field GetLangKey by reflection, whether it is public or private. A field
		// name that does not exist makes GetField return null, and SetValue then throws.
		Make("FloorLabel", home).With<Text>().With<LangText>().GetComponent<LangText>().Set("GetLangKey", "fight_boss_mes_negative");
		Make("Blocker", home).With<IgnoreTouch>();

		// フッター（キャラ一覧）
		GameObject footer = Make("Footer", home, HomePosition.x, HomePosition.y - 500).With<Footer>();
		Make("Mark", footer).With<SpriteRenderer>();
		GameObject page = Make("Page", Make("CharaContents", footer).With<CharaContents>());
		for (int i = 0; i < 20; i++) Make("Text", Make("AutoProd" + i, page).With<Image>().With<Button>()).With<Text>();
		for (int i = 0; i < 5; i++) Make("BOSS" + i, page).With<Image>().With<Button>();
		Make("CharaShopCanvas", home).With<CharaShopCanvasPosY>();
		Make("ShopButton", home).With<SendInputManager>();
		Make("FooterShadow", home).With<FollowObject>().GetComponent<FollowObject>().Set("followObjpath", "Footer").Set("followParentpath", "HomeScene");
	}

	static void BattleChara (string name, GameObject parent, float x, float y) {
		// A holder named after the character, with a Chara child carrying the Animator and an
		// Image grandchild whose sprite comes from Image/chara/<name>. All three share the same
		// world position.
		GameObject chara = Make("Chara", Make(name, parent, x, y), x, y).With<Animator>().With<CharaAnim>();
		Make("Image", chara, x, y).AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Image/chara/" + name);
	}

	//----------------------------------------------
	// 組み立て
	//----------------------------------------------

	static GameObject MainCamera () {
		// Unity's Camera.main looks for the MainCamera tag; z = -10 puts the camera in front of
		// objects at z = 0.
		GameObject cam = Tagged(Make("Main Camera", null, 0, 0).With<Camera>(), "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}

	public static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject obj = new GameObject(name);
		if (parent != null) obj.transform.SetParent(parent.transform);
		// Position is set after parenting, so x and y are world coordinates wherever the parent
		// is.
		obj.transform.position = new Vector3(x, y);
		return obj;
	}

	/// <summary>
	/// Returns the GameObject rather than the new component, so calls chain; a component that needs
	/// setup is reached afterwards with GetComponent.
	/// </summary>
	public static GameObject With<T> (this GameObject obj) where T : Component, new() {
		obj.AddComponent<T>();
		return obj;
	}

	static GameObject Tagged (GameObject obj, string tag) {
		obj.tag = tag;
		return obj;
	}

	// シーンファイルが入れる [SerializeField] の値
	static T Set<T> (this T component, string field, object value) {
		// The field is looked up on typeof(T), the static type at the call site, so the call must
		// be made on a value typed as the component's class.
		typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
		return component;
	}
}
