// Test helpers: a fresh engine and game state for each test, and the player's part (frames, taps, tutorial pages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SylaRiaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine and the game's state are static, so each test starts from Fresh, and the assembly
/// attribute makes tests run one at a time.
/// </summary>
public static class Game {

	/// <summary>
	/// One frame of game time. Run(1) steps about thirty frames, or one more when the float sum of
	/// Dt falls just short of the limit.
	/// </summary>
	public const float Dt = 1f / 30f;
	static Dictionary<FieldInfo, object> initial;

	// 新しいエンジン、空の保存先、初期状態のstatic
	public static void Fresh () {
		Engine.Reset();
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		// The snapshot is taken once, on the first Fresh, before any test has changed the statics.
		// Const and readonly fields are left out because they cannot be set, or need not be.
		if (initial == null)
			initial = new[] { typeof(App), typeof(User), typeof(DamageDispNum), typeof(EffectTishibuki) }
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		// Arrays are cloned on the way back, so a write such as App.charaNum[0] = 5 in one test
		// never reaches the saved copy. Clone is shallow, though, and any other reference value
		// comes back as the same object.
		foreach (var field in initial) field.Key.SetValue(null, field.Value is Array a ? a.Clone() : field.Value);
		GameScenes.Register();
	}

	public static void Run (float seconds) {
		for (float t = 0; t < seconds; t += Dt) Engine.Frame(Dt);
	}

	/// <summary>
	/// done is checked before each frame, so no frame runs if it already holds. t counts unscaled
	/// Dt, so the 30-second default is 900 frames whatever Time.timeScale is.
	/// </summary>
	public static void RunUntil (Func<bool> done, float maxSeconds = 30) {
		for (float t = 0; !done(); t += Dt) {
			Assert.True(t < maxSeconds, "timed out");
			Engine.Frame(Dt);
		}
	}

	/// <summary>
	/// A tap takes two frames. The first Engine.Frame applies the pending press and sets mouseDown
	/// and mouseHeld. After Release, the next frame sets mouseUp, clears mouseHeld and drops
	/// releasePending.
	/// </summary>
	public static void Tap (float x, float y) {
		Engine.Press(new Vector2(x, y));
		Engine.Frame(Dt);
		Engine.Release();
		Engine.Frame(Dt);
	}

	public static void ToTitle () {
		Fresh();
		Application.LoadLevel("Start");
		RunUntil(() => GameObject.Find("TitleView") != null && GameObject.Find("Tap").GetComponent<Image>().enabled);
	}

	// タイトルをタップして、読み込みと最初のチュートリアルを終える
	public static void ToBattle (Action beforeMain = null) {
		ToTitle();
		// beforeMain runs on the title screen, before the tap starts the main game, so a test can
		// change the state that the load will read.
		beforeMain?.Invoke();
		Tap(Screen.width / 2, Screen.height / 2);
		RunUntil(() => App.sceneName == "HomeScene");
		CloseTutorials(() => App.isTutorial[TutorialController.tutorialMAX]);
	}

	// ショップが保存に残すブースト(×2.5)
	public static void Boost (float seconds) {
		User.SetData("boostTimer", seconds);
		User.SetData("prodBoostSpeed", 2.5);
		App.prodBoostSpeed = 2.5;
		App.isUpdatedCharaSpeed = false;
	}

	// チュートリアルのページを閉じ続ける
	public static int CloseTutorials (Func<bool> done) {
		int pages = 0;
		RunUntil(() => {
			// The popup is closed inside the predicate, before done is asked. A page shown on the
			// last frame is therefore still closed and counted, and the returned count is how many
			// pages appeared.
			if (App.nowPopupObj != null && App.nowPopupObj.GetComponent<TutorialPopup>() != null) {
				App.nowPopupObj.GetComponent<TutorialPopup>().OnClose();
				pages++;
			}
			return done();
		});
		return pages;
	}

	public static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	public static T Get<T> (string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	// コンソールに書かれたもの
	public static string Log (Action action) {
		TextWriter out0 = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// Console.Out is restored in finally, so it is put back even when an assertion inside
		// action fails.
		try { action(); } finally { Console.SetOut(out0); }
		return log.ToString();
	}
}
