/*
 * Fills a UI Text or TextMesh on the same object with the localized string for GetLangKey, passed
 * through App.Rep. When updateSec is 0 or less, the text is set once and the component removes
 * itself. Otherwise a coroutine rewrites the text every updateSec seconds.
 */
using UnityEngine;
using System.Collections;
using SylaRiaFramework;


public class LangText : MonoBehaviour
{

    UnityEngine.UI.Text uitext;     // uiテキスト
    TextMesh tm;                 // テキストメッシュ

    [SerializeField]
    float updateSec;                // 更新間隔

    // 表示したい文言のキー
    [SerializeField]
	string GetLangKey = string.Empty;

    // Use this for initialization
    void Start()
    {
        Init();

        // 継続的に更新しない場合
        if (updateSec <= 0)
        {
            // Destroy(this) removes only this component, and the text set by Init stays in place.
            Destroy(this);
            return;
        }

        // 更新開始
        StartCoroutine(UpdateSec());
        

    }

    void Init()
    {
        // Init looks up only the components not already cached, and writes the text to each one
        // found.
        if (uitext == null)
        {
            uitext = GetComponent<UnityEngine.UI.Text>();

            if (uitext != null)
            {
                uitext.text = App.Rep(App.GetLang(GetLangKey));
            }
        }

        if (tm == null)
        {
            tm = GetComponent<TextMesh>();

            if (tm != null)
            {
                tm.text = App.Rep(App.GetLang(GetLangKey));
            }
        }
    }

    IEnumerator UpdateSec()
    {
        while (true)
        {
            // In the loop the UI Text takes precedence; the TextMesh is updated only when no UI
            // Text exists.
            if (uitext != null)
            {
                uitext.text = App.Rep(App.GetLang(GetLangKey));
            }
            else if (tm != null)
            {
                tm.text = App.Rep(App.GetLang(GetLangKey));
            }

            yield return new WaitForSeconds(updateSec);
        }
    }
}
