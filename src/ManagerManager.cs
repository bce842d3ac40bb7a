/*
 * On Awake, creates one object per manager in a fixed order and marks each to survive scene loads,
 * as it marks itself. It then loads the CSV data into App in the same Awake and sets
 * isInitedAllManager.
 */
using UnityEngine;
using SylaRiaFramework;

// 最初のシーンで作られ、マネージャーを作ってデータを読み込む
public class ManagerManager : MonoBehaviour {

	public static ManagerManager instance = null;
	public bool isInitedAllManager = false;

	void Awake () {
		instance = this;
		DontDestroyOnLoad(gameObject);

		Create<ServerManager>("ServerManager");
		Create<UserDataManager>("UserDataManager");
		Create<TutorialController>("TutorialController");
		Create<CameraUtility>("CameraUtility");
		Create<SoundManager>("SoundManager");
		Create<InputManager2>("InputManager");
		Create<CaptureScreenShotManager>("CaptureScreenShotManager");
		Create<StoryController>("StoryController");

		App.LoadData();
		isInitedAllManager = true;
	}

	void Create<T>(string name) where T : MonoBehaviour, new() {
		GameObject obj = new GameObject(name);
		obj.AddComponent<T>();
		DontDestroyOnLoad(obj);
	}
}
