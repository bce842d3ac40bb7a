/*
 * Ends story mode by pushing App.storyPage one past StoryPageMAX, from 10 to 11.
 */
using UnityEngine;
using SylaRiaFramework;

// ストーリーモードのページ
public class StoryController : MonoBehaviour {

	public static StoryController instance = null;

	void Awake () {
		instance = this;
	}

	// 最後のページを越えて、StoryManagerがストーリーモードを終える
	public void StoryEnd () {
		App.storyPage = App.StoryPageMAX + 1;
	}
}
