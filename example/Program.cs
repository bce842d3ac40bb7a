// Starts the game on the engine stand-in: loads the first scene, taps the title, plays the given number of
// seconds (default 60), closes each tutorial page as a player would, and prints a status line each second.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using SylaRiaFramework;

public static class Program {

	const float FrameTime = 1f / 30f;

	public static void Main (string[] args) {
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60f;
		GameScenes.Register();
		Application.LoadLevel("Start");

		float popupTimer = 0f;
		for (int frame = 1; frame * FrameTime <= seconds; frame++) {
			Engine.Frame(FrameTime);

			// タイトル：タップ画像が出たら画面をタップする
			GameObject tap = GameObject.Find("Tap");
			if (tap != null && GameObject.Find("TitleView") != null && tap.GetComponent<Image>().enabled) {
				Engine.Press(new Vector2(Screen.width / 2, Screen.height / 2));
				Engine.Frame(FrameTime);
				Engine.Release();
			}

			// チュートリアルは少し読んでから閉じる
			GameObject popup = App.nowPopupObj;
			if (popup != null && popup.GetComponent<TutorialPopup>() != null) {
				popupTimer += FrameTime;
				if (popupTimer > 0.25f) {
					popupTimer = 0f;
					popup.GetComponent<TutorialPopup>().OnClose();
				}
			}

			if (frame % 30 == 0) {
				Console.WriteLine(string.Format("[{0,3}s] scene={1} floor={2} friendHP={3:0}/{4:0} enemyHP={5:0}/{6:0} prod={7}",
					frame / 30, App.sceneName ?? "Title", App.floor, App.friendHP, App.FriendMAXHP, App.enemyHP, App.EnemyMAXHP, App.prod));
			}
		}
	}
}
