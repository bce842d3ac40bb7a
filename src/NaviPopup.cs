/*
 * Sets up a tutorial navigation popup. Button and background sprites come from a per-language
 * folder built from User.languageDir without its "la_" prefix, and the second button is hidden
 * when the admode_wall server binding is "0". The explain buttons only record a navigation id in
 * App.naviID for other code to act on, and OnClose destroys the popup.
 */
using UnityEngine;
using SylaRiaFramework;
using Bege;

using UnityEngine.UI;

public class NaviPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject naviBtn = transform.FindDeep("Button_1").gameObject;
		Image img = naviBtn.GetComponent<Image>();
		img.sprite = Resources.Load<Sprite>("Image/tutorial/tutorial_popup_" 
		                                    +SylaRiaFramework.User.languageDir.Replace("la_","") + "/bt_tutorial1");


		naviBtn = transform.FindDeep("Button_2").gameObject;
		if(Server.GetBind("admode_wall") == "0")
		{
			naviBtn.SetActive(false);
		}else{
			img = naviBtn.GetComponent<Image>();
			img.sprite = Resources.Load<Sprite>("Image/tutorial/tutorial_popup_" 
			                                    +SylaRiaFramework.User.languageDir.Replace("la_","") + "/bt_tutorial2");
		}

		//部分説明
		GameObject popupBg = transform.FindDeep("bg_popup").gameObject;
		SpriteRenderer bg = popupBg.GetComponent<SpriteRenderer>();
		bg.sprite = Resources.Load<Sprite>("Image/tutorial/tutorial_popup_" 
		                                    +SylaRiaFramework.User.languageDir.Replace("la_","") + "/re_explain_popup01");
	}

	public void OnClickExplain01(){
		SylaRiaFramework.App.naviID = 1;
	}

	public void OnClickExplain02(){
		SylaRiaFramework.App.naviID = 2;
	}

	public void OnClose(){
		Destroy(this.gameObject);
	}
}
