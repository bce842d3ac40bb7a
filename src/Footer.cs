using UnityEngine;
using System.Collections.Generic;
using SylaRiaFramework;

using System.Runtime.InteropServices;

public class Footer : MonoBehaviour {

    private Dictionary<string, GameObject> obj;

    // 表示切り替え
    bool isShow;                    // ボトムを表示するかどうか
    private SpriteRenderer srItemMark;              // mark

    bool isHideFooter;





#if UNITY_IPHONE
        private delegate void Callback(float w, float h);

        [DllImport("__Internal")]
        private static extern void GetUnityViewSize(Callback callback);

        static float height = 0;
        
        [AOT.MonoPInvokeCallback(typeof(Callback))]
        static void UnityViewSizeCallback(float w, float h)
        {
            height = h;
        }
#endif

    // Use this for initialization
    void Start () {

        obj = new Dictionary<string, GameObject>();

        foreach (Transform child in this.transform)
        {
            obj.Add(child.gameObject.name, child.gameObject);

            foreach (Transform child2 in child.transform)
            {
                obj.Add(child2.gameObject.name, child2.gameObject);
            }
        }

        // mark
        isShow = false;

        for (int i = 0; i < App.isAnnotation.Length; i++)
        {
            if (App.isAnnotation[i])
            {
                isShow = true;
                break;
            }
        }

        srItemMark = obj["Mark"].GetComponent<SpriteRenderer>();
        srItemMark.enabled = isShow;
    }

    // Update is called once per frame
    void Update () {

        // ストーリーボスではフッターを非表示にする
        if (App.sceneName == "StoryModeScene" && !isHideFooter)
        {
            isHideFooter = true;

            foreach(string key in obj.Keys)
            {
                obj[key].SetActive(false);
            }
        }

        // ストーリーボス以外ではフッターを表示にする
        if (App.sceneName != "StoryModeScene" &&  isHideFooter)
        {
            isHideFooter = false;

            foreach (string key in obj.Keys)
            {
                obj[key].SetActive(true);
            }
        }





        // パフォーマンスを抑えるため、1分毎に判定
        if (!App.isTouchClock)
        {
            return;
        }


        // mark
        isShow = false;

        for (int i = 0; i < App.isAnnotation.Length; i++)
        {
            if (App.isAnnotation[i])
            {
                isShow = true;
                break;
            }
        }

        srItemMark.enabled = isShow;

    }
}
