/*
 * Shows App.spAttackTimer as mm:ss on the attached Text, rewriting it only when the whole-second
 * value changes and leaving it blank at zero.
 */
using UnityEngine;
using SylaRiaFramework;
using UnityEngine.UI;

public class SPTimer : MonoBehaviour {

    int spTimer;                        // SP時間
    private Text uText;

	// Use this for initialization
	void Start () {

        spTimer = (int)App.spAttackTimer;
        uText = GetComponent<Text>();
        UpdateSPTimer();
	}
	
	// Update is called once per frame
	void Update () {
        
        // プリセットと一致していたら終了
        if (spTimer == (int)App.spAttackTimer)
        {
            return;
        }

        spTimer = (int)App.spAttackTimer;
        UpdateSPTimer();
	}

    void UpdateSPTimer()
    {
        // For example, 75 s shows 01:15. Minutes never roll into hours, so 6000 s shows 100:00.
        int min = spTimer / 60;
        int sec = spTimer % 60;

        if ( min == 0 && sec == 0 )
        {
            uText.text = string.Empty;
        }
        else
        {
            uText.text = string.Format("{0:D2}:{1:D2}", min, sec);
        }
    }
}
