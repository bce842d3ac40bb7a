/*
 * Shows or hides the buy button for the item selected in the popup. The button is hidden when the
 * item is locked (-1) or its owned count has reached the purchase cap. Update re-checks only when
 * that item's count changes.
 */
using UnityEngine;
using SylaRiaFramework;

public class ItemButtonBuy : MonoBehaviour {

    SpriteRenderer sr;
    BoxCollider2D bc;
    int num;

	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
        bc = GetComponent<BoxCollider2D>();

        // The cached count is compared against whatever App.selectPopupItemID holds at the time.
        num = App.itemNum[App.selectPopupItemID];

        UpdateBuyButton();
	}
	
	// Update is called once per frame
	void Update () {

        if (num == App.itemNum[App.selectPopupItemID])
        {
            return;
        }

        num = App.itemNum[App.selectPopupItemID];
        UpdateBuyButton();

    }

    void UpdateBuyButton()
    {
        int max = 0;
        // The cap comes from column 5, and -1 is treated as unlimited (int.MaxValue). Unparsable
        // text leaves the cap at 0, so any count of 0 or more hides the button.
        int.TryParse(App.item[App.selectPopupItemID][5], out max);

        // 無限
        if ( max == -1)
        {
            max = int.MaxValue;
        }

        Debug.Log(max);

        if (App.itemNum[App.selectPopupItemID] == -1 || App.itemNum[App.selectPopupItemID] >= max)
        {
            sr.sprite = Resources.Load<Sprite>("Image/UI/bt_buy");
            // The same sprite is loaded in both branches. Hiding is done with a fully transparent
            // colour plus a disabled collider.
            sr.color = new Color(0, 0, 0, 0);
            bc.enabled = false;
        }
        else 
        {
            sr.sprite = Resources.Load<Sprite>("Image/UI/bt_buy");
            sr.color = new Color(1, 1, 1, 1);
            bc.enabled = true;
        }
    }
}
