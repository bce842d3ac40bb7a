/*
 * Closes the popup held in App.nowPopupObj. The first close after the tutorial flag reaches 1 sets
 * it to 2 and takes a screenshot, and story mode is ended if it is running.
 */
using UnityEngine;
using SylaRiaFramework;

public class TutorialPopup : MonoBehaviour {

	public void OnClose(){
		Debug.Log("bt_close ");
		if(PlayerPrefs.HasKey("looked_tutorial_share_popup_complete")){
			if(PlayerPrefs.GetInt("looked_tutorial_share_popup_complete") == 1)
			{//チュートリアルを見終わっていたらビューを解放する
				PlayerPrefs.SetInt("looked_tutorial_share_popup_complete",2);
				CaptureScreenShotManager.instance.CaptureScreenShot();
			}
		}
		if(App.isStoryModeAnim){
			StoryController.instance.StoryEnd();
		}
		Debug.Log("閉じるよ");
		Destroy(App.nowPopupObj);
	}
}
