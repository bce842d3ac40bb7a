/*
 * Picks a lose-popup image from the unit in the enemy slot and its evolution, and stores the name
 * in App.sharePath. It then loads the PNG from StreamingAssets with WWW and sets it as this
 * sprite.
 */
using UnityEngine;
using System.Collections;
using SylaRiaFramework;

public class NextStagePopupBG : MonoBehaviour {

    SpriteRenderer sr;

	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();

        // The map value minus 21 is clamped to 0..5, with three images per boss. For example, map
        // 23 with evolution 1 gives n=2, then 2*3+1+1=8, which is "lose_boss08".
        int n = Mathf.Clamp(App.battleCharaMap[App.ENEMY_POSITION_ID] - 21, 0, 5);
        int m = App.enemyEvo;

        App.sharePath = string.Format("lose_boss{0:D2}", n * 3 + m + 1);

        Debug.Log(Application.streamingAssetsPath + "/Image/lose_popup/" + App.sharePath + ".png");

        StartCoroutine(Init());
    }

    IEnumerator Init()
    {
        string path = string.Empty + Application.streamingAssetsPath + "/Image/lose_popup/" + App.sharePath + ".png";

        using (WWW www = new WWW(path))
        {
            yield return www;

            // On a load error the message is logged and the coroutine ends, leaving the sprite
            // unchanged.
            if (www.error != null)
            {
                Debug.Log(www.error);
                yield break;
            }

            sr.sprite = Util.ImageToSprite(www.bytes, Util.center);
        }
    }
}
