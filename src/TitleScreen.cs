/*
 * Keeps the title image across scene loads and, once App.isInit is true, fades it out and destroys
 * it after 2 s.
 */
using UnityEngine;
using SylaRiaFramework;

public class TitleScreen : MonoBehaviour {

    SpriteRenderer sr;
    float a;
    bool isDisappear;
    float timer;

    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(gameObject);

        isDisappear = false;
        a = 1f;

        sr = GetComponent<SpriteRenderer>();
        sr.color = new Color(1, 1, 1, a);
    }
	
	// Update is called once per frame
	void Update () {

        // 残しておくと問題が出る場合ここで消す
        // Canvasでも良いが期限が切れていた場合、お知らせも消えてしまう
        if (App.isInit)
        {
            // isDisappear is never reset, so the fade continues even if App.isInit later turns
            // false.
            isDisappear = true;
        }

        // 消えるかどうか
        if (!isDisappear)
        {
            return;
        }

        // 消え始める
        timer += Time.deltaTime;

        if (timer > 2)
        {
            Destroy(gameObject);
        }

        // Alpha is 1 minus timer/3, so it is 0.5 at 1.5 s and still about 0.33 when the object is
        // destroyed at 2 s.
        sr.color = new Color(1, 1, 1, (a - (timer / 3)) / (1));

    }
}
