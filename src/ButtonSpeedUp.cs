/*
 * Toggles game speed between normal and five times by setting Time.timeScale on each click, and
 * relabels the child Text to show what the next click will do.
 */
using UnityEngine;

using UnityEngine.UI;

public class ButtonSpeedUp : MonoBehaviour {
    Button _button;
    Text _Text;
	public bool isSpeedUp = false;
	// Use this for initialization
	void Start () {
        _button = this.GetComponent<Button>();
        GameObject obj = transform.FindDeep("Text").gameObject;
        _Text = obj.GetComponent<Text>();
        _Text.text = "SpeedUp!";

		isSpeedUp = false;
	}

    public void OnClick() {
		if(isSpeedUp){
			Time.timeScale = 1;
			isSpeedUp = false;

			_Text.text = "SpeedUp!";
		}else{
			Time.timeScale = 5;
			isSpeedUp = true;
			_Text.text = "SpeedReset";
		}
    }
}
