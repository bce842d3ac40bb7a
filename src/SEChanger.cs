using UnityEngine;
using SylaRiaFramework;
using UnityEngine.UI;

public class SEChanger : MonoBehaviour {

    private Slider uislider;

	// Use this for initialization
	void Start () {
        
    }

    void Init()
    {
        if (uislider != null)
        {
            return;
        }

        uislider = GetComponent<Slider>();

        // 初期値
        uislider.value = SoundManager.instance.volume.SE;
        
    }


    // Update is called once per frame
    void Update () {
        Init();

        SoundManager.instance.volume.SE = uislider.value;
    }
}
