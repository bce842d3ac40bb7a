/*
 * Shows the sprite for App.backgroundID on this SpriteRenderer, loading it at start and again
 * whenever the ID differs from the one last shown.
 */
using UnityEngine;
using SylaRiaFramework;

public class StageBGChanger : MonoBehaviour {

    SpriteRenderer sr;
    int stage;

    // Use this for initialization
    void Start () {
        stage = App.backgroundID;
        sr = GetComponent<SpriteRenderer>();
        
        UpdateStageBGChanger();
	}
	
	// Update is called once per frame
	void Update () {

        // ステージＩＤチェック
        if (stage == App.backgroundID)
        {
            return;
        }

        stage = App.backgroundID;
        UpdateStageBGChanger();
    }

    void UpdateStageBGChanger()
    {
        // ID 3 loads "Image/UI/Stage03"; D2 pads the number to two digits.
        sr.sprite = Resources.Load<Sprite>(string.Format("Image/UI/Stage{0:D2}", App.backgroundID));
    }

}
