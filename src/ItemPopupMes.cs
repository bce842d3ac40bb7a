/*
 * Builds the selected item's popup text once at Start. It takes column 6, then column 8 if the
 * count is -1 or column 7 otherwise, each passed through App.Rep.
 */
using UnityEngine;
using SylaRiaFramework;
using System.Text;

public class ItemPopupMes : MonoBehaviour {

    TextMesh uText;

	// Use this for initialization
	void Start () {
        uText = GetComponent<TextMesh>();

        UpdateItemPopupMes();
    }

    /// <summary>
    /// 更新
    /// </summary>
    void UpdateItemPopupMes()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine(App.Rep(App.item[App.selectPopupItemID][6]));


        if (App.itemNum[App.selectPopupItemID] == -1)
        {
            sb.AppendLine(App.Rep(App.item[App.selectPopupItemID][8]));
        }
        else
        {
            sb.AppendLine(App.Rep(App.item[App.selectPopupItemID][7]));
        }

        // The red rich-text note appears only for the recovery capsule while the tutorial flag at
        // index tutorialMAX is unset.
        if ( App.selectPopupItemID == App.ItemRecoveryCapsuleID && !App.isTutorial[TutorialController.tutorialMAX])
        {
            sb.AppendLine("<color=#FF0000>初回のみ消費なしでGETできます</color>");
        }

        uText.text = sb.ToString();
    }

}
