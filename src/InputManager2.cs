/*
 * Each frame, finds the 2D collider under the mouse and raises events. OnButtonDown fires on the
 * press frame and OnButtonOn on later held frames. On the release frame, OnButtonUp fires when the
 * pointer is over a collider, and OnButtonOff fires when it is over nothing.
 */
using System;
using UnityEngine;
using SylaRiaFramework;

// タッチ（マウス）を見て、触れたコライダーのオブジェクトを渡す
public class InputManager2 : MonoBehaviour {

	public static InputManager2 instance = null;

	public Action<GameObject> OnButtonDown;
	public Action<GameObject> OnButtonOn;
	public Action<GameObject> OnButtonUp;
	public Action OnButtonOff;

	void Awake () {
		instance = this;
	}

	void Update () {
		// Set before the camera check, so it tracks the release frame even when no camera exists.
		App.isTouchClock = Input.GetMouseButtonUp(0);
		Camera cam = Camera.main;
		if (cam == null) {
			return;
		}
		Collider2D hit = Physics2D.OverlapPoint(cam.ScreenToWorldPoint(Input.mousePosition));
		GameObject obj = hit != null ? hit.gameObject : null;

		if (Input.GetMouseButtonDown(0)) {
			if (obj != null && OnButtonDown != null) OnButtonDown(obj);
		} else if (Input.GetMouseButton(0)) {
			if (obj != null && OnButtonOn != null) OnButtonOn(obj);
		}
		if (Input.GetMouseButtonUp(0)) {
			if (obj != null) {
				if (OnButtonUp != null) OnButtonUp(obj);
			} else if (OnButtonOff != null) {
				OnButtonOff();
			}
		}
	}
}
