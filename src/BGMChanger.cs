/*
 * Slider seeded once from the shared BGM volume, then copied back to it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMChanger : MonoBehaviour {
	Slider _slider;

	void Init(){
		if(_slider != null){
			return;
		}

		_slider = this.GetComponent<Slider>();

		_slider.value = SoundManager.instance.volume.BGM;
	}

	void Update(){
		Init();
		SoundManager.instance.volume.BGM = _slider.value;
	}
}
