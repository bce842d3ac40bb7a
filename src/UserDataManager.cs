/*
 * Copies the eleven saved progress fields between App and User under matching keys. AppToUser
 * writes all of them, and UserToApp reads them back, leaving a field unchanged when its key is
 * absent. Neither method saves to disk; TutorialController follows AppToUser with User.Save.
 */
using UnityEngine;
using SylaRiaFramework;

// 進行データをAppとUserの間でコピーする
public class UserDataManager : MonoBehaviour {

	public static UserDataManager instance = null;

	void Awake () {
		instance = this;
	}

	public void AppToUser () {
		User.SetData("floor", App.floor);
		User.SetData("stage", App.stage);
		User.SetData("loopcnt", App.loopcnt);
		User.SetData("stopFloor", App.stopFloor);
		User.SetData("prod", App.prod);
		User.SetData("winCnt", App.winCnt);
		User.SetData("charaNum", App.charaNum);
		User.SetData("itemNum", App.itemNum);
		User.SetData("charaClassNum", App.charaClassNum);
		User.SetData("cntLookedStory", App.cntLookedStory);
		User.SetData("isTutorial", App.isTutorial);
	}

	public void UserToApp () {
		User.GetData("floor", ref App.floor);
		User.GetData("stage", ref App.stage);
		User.GetData("loopcnt", ref App.loopcnt);
		User.GetData("stopFloor", ref App.stopFloor);
		User.GetData("prod", ref App.prod);
		User.GetData("winCnt", ref App.winCnt);
		// Arrays are replaced by the deserialized ones, so their lengths come from the save, not
		// from any earlier allocation.
		User.GetData("charaNum", ref App.charaNum);
		User.GetData("itemNum", ref App.itemNum);
		User.GetData("charaClassNum", ref App.charaClassNum);
		User.GetData("cntLookedStory", ref App.cntLookedStory);
		User.GetData("isTutorial", ref App.isTutorial);
	}
}
