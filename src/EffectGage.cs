/*
 * Drives the special-attack gauge. The fill grows as App.spAttackTimer falls toward zero, and at
 * 0.1 or below the collider turns on and both the image and its child sprite blink. Whenever
 * App.spAttackID changes, the gauge sprite is reloaded from Resources.
 */
using UnityEngine;
using SylaRiaFramework;
using UnityEngine.UI;

public class EffectGage : MonoBehaviour {

    private Image sr;                                        // 1つめのエフェクト表示用
    private SpriteRenderer chlidSR;                     // 2つめのエフェクト表示用
    private BoxCollider2D bc;                           // タッチすると効果が出る
    private Image effect;

    private bool isTouchAble;
    private float flashTimer;                           // 点滅時間
    private int flashAnimCnt;                           // 点滅時の番号
    private int id = 1;

	// Use this for initialization
	void Start () {
        sr = GetComponent<Image>();
        chlidSR = transform.GetComponentInChildren<SpriteRenderer>();
        bc = GetComponent<BoxCollider2D>();
        // Both effect and sr refer to the same Image component on this object.
        effect = GetComponent<Image>();

        id = App.spAttackID;

        flashTimer = 0f;
        flashAnimCnt = 0;

        UpdateEffectGage();
        UpdateEffectGageSprite();

    }

    // Update is called once per frame
    void Update () {

        // 毎フレーム実行
        if (isTouchAble)
        {
            // Blinking runs only while the gauge is touchable. When it stops, the colours keep
            // whatever the last blink step set.
            FlashAnim();
        }

        // 1.0f~0f
        effect.fillAmount = 1 - (App.spAttackTimer / App.spAttackMax);

        // Fill is 1 minus timer/max, so a timer of 30 with a max of 60 gives 0.5. The collider
        // changes only when touchability flips, which happens at a timer of 0.1 or less.
        if (isTouchAble != (App.spAttackTimer <= 0.1f))
        {
            isTouchAble = (App.spAttackTimer <= 0.1f);
            UpdateEffectGage();
        }

        // エフェクトの法陣
        if (id != App.spAttackID)
        {
            id = App.spAttackID;
            UpdateEffectGageSprite();
        }

    }

    /// <summary>
    /// 更新
    /// </summary>
    void UpdateEffectGage()
    {
        if (isTouchAble)
        {
            bc.enabled = true;
        }
        else
        {
            bc.enabled = false;
        }
    }

    /// <summary>
    /// 点滅アニメ
    /// </summary>
    void FlashAnim()
    {
        // 0.05ｓ間隔
        flashTimer += Time.deltaTime;
        // Each 0.05 s step moves one state: opaque, then 0.2 alpha, then a step with no colour
        // change. The dim look therefore lasts two of the three steps. Resetting the timer to 0
        // drops any overshoot.
        if (flashTimer > 0.05f)
        {
            flashTimer = 0;

            switch (flashAnimCnt)
            {
                case 0:
                    sr.color = new Color(1, 1, 1, 1);
                    chlidSR.color = new Color(1, 1, 1, 1);
                    flashAnimCnt++;
                    break;
                case 1:
                    sr.color = new Color(1, 1, 1, 0.2f);
                    chlidSR.color = new Color(1, 1, 1, 0.2f);
                    flashAnimCnt++;
                    break;
                case 2:
                    flashAnimCnt = 0;
                    break;
            }
        }
    }

    void UpdateEffectGageSprite()
    {
        // The id is zero-padded, so id 3 loads "Image/UI/bt_effect03". If no sprite exists there,
        // both renderers get null.
        Sprite eff =  Resources.Load<Sprite>(string.Format("Image/UI/bt_effect{0:D2}", id));
        sr.sprite = eff;
        chlidSR.sprite = eff;
    }

}
