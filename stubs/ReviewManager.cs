// Stand-in for the store's review prompt: logs the stage checkpoint, and LateReview waits a frame and
// opens (logs) the review page.
using System.Collections;
using UnityEngine;

public class ReviewManager {
	public static readonly ReviewManager instance = new ReviewManager();

	public void CheckPoint_Stage(int stage) { Debug.Log("ReviewManager.CheckPoint_Stage: " + stage); }

	public IEnumerator LateReview() {
		yield return null;
		Application.OpenURL("review page");
	}
}
