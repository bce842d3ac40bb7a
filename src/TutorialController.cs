/*
 * Shows the opening tutorial once, when the home scene is up after loading and isTutorial[3] is
 * still false. OpeningTutorial shows pages 1 to 3, each time waiting until App.nowPopupObj is
 * cleared. It then sets the flag and saves through UserDataManager and User. isOpening stops
 * Update from restarting the coroutine and tells CharaAnimStop to hold the characters.
 */
using System.Collections;
using UnityEngine;
using SylaRiaFramework;

// チュートリアルのポップアップと、読み込み後の最初のチュートリアル
public class TutorialController : MonoBehaviour {

	public static TutorialController instance = null;
	public static int tutorialMAX = 3;	// 最初のチュートリアルのページ数（App.isTutorial[tutorialMAX]で完了）

	bool isOpening = false;

	void Awake () {
		instance = this;
	}

	void Update () {
		if (isOpening || !App.isInit || App.isLoadingAnim || App.sceneName != "HomeScene"
			|| App.isTutorial == null || App.isTutorial[tutorialMAX]) {
			return;
		}
		StartCoroutine(OpeningTutorial());
	}

	IEnumerator OpeningTutorial () {
		isOpening = true;
		for (int i = 1; i <= tutorialMAX; i++) {
			PopupChange(i, "opening_popup");
			while (App.nowPopupObj != null)
				yield return null;
			yield return new WaitForSeconds(0.05f);
		}
		App.isTutorial[tutorialMAX] = true;
		UserDataManager.instance.AppToUser();
		User.Save();
		isOpening = false;
	}

	// チュートリアル name の page ページ目を表示する
	public void PopupChange (int page, string name) {
		GameObject popup = Util.CreatePopup("Prefab/Popup/TutorialPopup", "TutorialPopup", null, true);
		// With languageDir "la_ja", name "opening_popup" and page 2, the path is
		// Image/tutorial/tutorial_popup_ja/opening_popup02.
		popup.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(string.Format("Image/tutorial/tutorial_popup_{0}/{1}{2:D2}",
			User.languageDir.Replace("la_", ""), name, page));
	}

	// 最初のチュートリアル中はキャラを止める
	public bool CharaAnimStop () {
		return isOpening;
	}
}
