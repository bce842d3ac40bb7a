/*
 * Holds the BGM and SE volumes, each starting at 1, on the last created instance.
 */
using UnityEngine;

// 音量（0〜1）
public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;

	public class Volume {
		public float BGM = 1f;
		public float SE = 1f;
	}
	public Volume volume = new Volume();

	void Awake () {
		instance = this;
	}
}
