using UnityEngine;
using SylaRiaFramework;
using Bege;
using UnityEngine.UI;

using DG.Tweening;

public class StoryManager : MonoBehaviour {
	int page = 0;

	// Use this for initialization
	void Start () {
		App.storyPage = 0;
		page = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(App.isFinish){
			return;
		}
		if(page == App.storyPage){
			return;
		}

		page = App.storyPage;

		UpdatePage();
	}

	void UpdatePage(){
		if(page > App.StoryPageMAX){
			App.isStoryModeAnim = false;
			CameraUtility.instance.BackTrans();
		}
	}
}
