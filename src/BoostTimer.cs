/*
 * Shows the remaining boost time from App.boostTimer as a mm:ss label on the attached Text, and
 * leaves the label blank when the time reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using SylaRiaFramework;

public class BoostTimer : MonoBehaviour {

    int boosttimer;
    private Text uText;

    // Use this for initialization
    void Start () {
        uText = transform.GetComponent<Text>();
        uText.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		
        // The label is rebuilt only when the whole-second value changes, so it is formatted once
        // per second. For example, 125.7 truncates to 125, which gives 02:05.
        if(boosttimer != (int)App.boostTimer)
        {
            boosttimer = (int)App.boostTimer;
            int min = (int)boosttimer / 60;
            int sec = (int)boosttimer % 60;

            if (min == 0 && sec == 0)
            {
                uText.text = string.Empty;
            }
            else
            {
                uText.text = string.Format("ブースト残り時間 {0:D2}:{1:D2}", min, sec);
            }
        }
	}
}
