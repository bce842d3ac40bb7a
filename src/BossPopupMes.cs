/*
 * Fills the attached TextMesh with the localized boss popup message for the selected popup
 * character ID.
 */
using UnityEngine;

public class BossPopupMes : MonoBehaviour {
	TextMesh uText;

	// Use this for initialization
	void Start () {
		uText = GetComponent<TextMesh>();
		uText.text = SylaRiaFramework.App.Rep(SylaRiaFramework.App.GetLang("boss_popup_mes_" + SylaRiaFramework.App.selectPopupCharaID));
	}
}
