/*
 * Scales this sprite to the screen size and retries every 0.1 s to load "Img/src.png" until a
 * sprite is obtained.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SylaRiaFramework;

public class SharePopupThum : MonoBehaviour {

    SpriteRenderer sr;

	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();

        StartCoroutine(GetImage());

        // サイズ計算
        float size = 0;

        Debug.Log("w:" + Screen.width + "/h:" + Screen.height);

        // Landscape screens scale by width and portrait screens by height. For example, a
        // 1080x2220 portrait screen gives 275/2220, about 0.124.
        if (Screen.width > Screen.height)
        {
            size = 400.0f / Screen.width;
        }
        else
        {
            // Galaxy note 8:  275
            size = 275.0f / Screen.height;
        }
        
        transform.localScale = new Vector3(size, size, 1);

    }

    IEnumerator GetImage()
    {
        // The loop ends only once GetSprite returns a non-null sprite.
        while(sr.sprite == null)
        {
            sr.sprite = Util.GetSprite("Img/src.png", Util.center, true);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
