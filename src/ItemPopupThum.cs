/*
 * Sets the selected item's popup thumbnail once at Start, tinted black when the count is negative.
 */
using UnityEngine;
using SylaRiaFramework;

public class ItemPopupThum : MonoBehaviour {

    SpriteRenderer sr;

	// Use this for initialization
	void Start () {

        sr = GetComponent<SpriteRenderer>();

        if (App.itemNum[App.selectPopupItemID] >= 0)
        {
            sr.color = new Color(1, 1, 1, 1);
        }
        else
        {
            sr.color = new Color(0, 0, 0, 1);
        }

        // File numbers are 1-based and not padded, so item ID 0 loads item_thum_1.png.
        sr.sprite = Util.GetSprite(string.Format("item_popup/item_thum_{0}.png", App.selectPopupItemID + 1), Util.center, false);
	}
}
