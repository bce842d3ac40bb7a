/*
 * A ButtonNavi whose raycast filter rejects every location, so touches pass through it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class IgnoreTouch : ButtonNavi,ICanvasRaycastFilter {

	//タッチを無視
	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) {
		return false;
	}

}
