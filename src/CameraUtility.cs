/*
 * Shows one child of GameRoot at a time. SceneTrans deactivates the previous child and keeps its
 * name for BackTrans, then records the new name in App.sceneName. It moves Camera.main to the
 * child's x and y and keeps the camera's z.
 */
using UnityEngine;
using SylaRiaFramework;

// GameRootの子（各シーン）を切り替えて、カメラを移す
public class CameraUtility : MonoBehaviour {

	public static CameraUtility instance = null;

	GameObject nowScene;
	string backSceneName;

	void Awake () {
		instance = this;
	}

	public void SceneTrans (string name) {
		GameObject next = GameObject.Find("GameRoot").transform.FindChild(name).gameObject;
		if (nowScene != null && nowScene != next) {
			backSceneName = nowScene.name;
			nowScene.SetActive(false);
		}
		nowScene = next;
		next.SetActive(true);
		App.sceneName = name;

		Transform cam = Camera.main.transform;
		cam.position = new Vector3(next.transform.position.x, next.transform.position.y, cam.position.z);
	}

	public void BackTrans () {
		SceneTrans(backSceneName);
	}
}
