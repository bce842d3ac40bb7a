/*
 * Keeps the last created instance and writes a screenshot to Img/src.png under persistentDataPath.
 */
using UnityEngine;

// シェア用のスクリーンショット
public class CaptureScreenShotManager : MonoBehaviour {

	public static CaptureScreenShotManager instance = null;

	void Awake () {
		instance = this;
	}

	public void CaptureScreenShot () {
		ScreenCapture.CaptureScreenshot(Application.persistentDataPath + "/Img/src.png");
	}
}
