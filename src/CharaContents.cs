/*
 * Keeps the character icons and boss icons in step with App.charaNum and App.cntLookedStory, using
 * a name-to-object map built from this object's grandchildren. Start copies both arrays and draws
 * every entry. Update, which runs only in HomeScene and before App.isFinish, redraws just the
 * entries whose cached value differs from App. Redrawing a character also recomputes and stores
 * its damage value before choosing the icon sprite, tint and button state from the count.
 * Redrawing a boss either reveals its icon or shows it as a black silhouette.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SylaRiaFramework;

public class CharaContents : MonoBehaviour {

    /// <summary>
    /// Keys are grandchild object names such as "AutoProd3" or "BOSS0". Dictionary.Add throws if
    /// two grandchildren share a name.
    /// </summary>
    private Dictionary<string, GameObject> obj;
    /// <summary>
    /// Start replaces both caches with arrays sized to the App arrays, so Update can index them
    /// with the same bounds.
    /// </summary>
    private int[] charaNum = new int[20];
    private int[] storyCnt = new int[5];

    // Use this for initialization
    void Start () {
        obj = new Dictionary<string, GameObject>();

        foreach ( Transform child in transform )
        {
            foreach( Transform child2 in child)
            {
                obj.Add(child2.gameObject.name, child2.gameObject);
            }
        }

        // キャラ所持数
        charaNum = new int[App.charaNum.Length];
        storyCnt = new int[App.cntLookedStory.Length];
        for (int i = 0; i < App.charaNum.Length; i++)
        {
            charaNum[i] = App.charaNum[i];
            UpdateCharaNum(i);
        }

        // Story counts start at index 2; indexes 0 and 1 are never copied or drawn.
        for (int i = 2; i < App.cntLookedStory.Length; i++)
        {
            storyCnt[i] = App.cntLookedStory[i];
            UpdateStoryNum(i);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (App.isFinish)
        {
            return;
        }

        if (App.sceneName != "HomeScene")
        {
            return;
        }

        // キャラ所持数
        for (int i = 0; i < App.charaNum.Length; i++)
        {
            if (charaNum[i] == App.charaNum[i])
            {
                continue;
            }

            charaNum[i] = App.charaNum[i];
            UpdateCharaNum(i);
        }

        for (int i = 2; i < App.cntLookedStory.Length; i++)
        {
            if (storyCnt[i] == App.cntLookedStory[i])
            {
                continue;
            }

            storyCnt[i] = App.cntLookedStory[i];
            UpdateStoryNum(i);
        }

    }

    void UpdateStoryNum(int n)
    {
        // Only indexes 2 to 6 have boss icons. Index n maps to object "BOSS(n-2)" and sprite
        // number n-1, so n=2 gives BOSS0 and charaboss_icon01.png.
        if (n >= 7 || n <= 1)
        {
            return;
        }

        Button bt = obj["BOSS" + (n - 2)].GetComponent<Button>();

        // The same sprite is loaded in both branches. A viewed story shows it in full colour with
        // the button on; otherwise it is tinted black and the button is off.
        if (storyCnt[n] >= 1)
        {
            Image img = obj["BOSS" + (n - 2)].GetComponent<Image>();
            img.sprite = Util.GetSprite(string.Format("icon/charaboss_icon{0:D2}.png", (n - 1)), Util.center, false);
            img.color = new Color(1, 1, 1, 1);

            // The Button component may be missing, and this check skips it in that case.
            if (bt)
            {
                bt.enabled = true;
            }

        }
        else
        {
            Image img = obj["BOSS" + (n - 2)].GetComponent<Image>();
            img.sprite = Util.GetSprite(string.Format("icon/charaboss_icon{0:D2}.png", (n - 1)), Util.center, false);
            img.color = new Color(0, 0, 0, 1);

            if (bt)
            {
                bt.enabled = false;
            }
        }
    }

    void UpdateCharaNum(int n)
    {
        // The flag is cleared on every call, before either branch runs.
        App.isUpdatedCharaSpeed = false;

        // クリックキャラDPS
        if (n == 0)
        {
            // 前回値を保管
            User.GetData("touchPower", ref App.touchPower);

            // 計算
            App.touchPower = Calc.GetTapDamage(App.charaNum[0]);
            
            // For index 0, the stored tap power is first read into App.touchPower. It is then
            // overwritten by Calc.GetTapDamage of the level and saved back as a double.
            User.SetData<double>("touchPower", App.touchPower);
        }
        else// キャラDPS
        {
            // Damage is recomputed only for owned characters (count above 0). Base damage comes
            // from column 2 of App.chara[n] and stays 0 if that text does not parse.
            if (charaNum[n] > 0)
            {
                double damage = 0;
                double.TryParse(App.chara[n][2], out damage);

                // 前回値を保管
                User.GetData(string.Format("charaSpeed_{0}",n), ref App.charaSpeed[n]);

                // 計算
                App.charaSpeed[n] = Calc.GetCharaDamage(n, charaNum[n], damage);

                // Unlike touchPower, this value is saved as a string. AppToUser is called right
                // after the new value is stored.
                User.SetData<string>(string.Format("charaSpeed_{0}", n), string.Empty+ App.charaSpeed[n]);
                UserDataManager.instance.AppToUser();

                App.isUpdatedCharaSpeed = false;
            }

        }

        // The evolution suffix removes every underscore and then puts one before each "v". For
        // example, "_v2" becomes "v2" and then "_v2".
        string maxid = App.JudgeCharaEvo(n).Replace("_", string.Empty).Replace("v", "_v");


        // A count of 0 or more shows the full-colour icon with its button enabled. The level text
        // is blank at 0 and reads "Lv.3" for a count of 3.
        if (charaNum[n] >= 0)
        {
            // バトルアイコン
            Image img_battleicon = obj["AutoProd" + n].GetComponent<Image>();
            img_battleicon.sprite = Util.GetSprite(string.Format("icon/chara_icon{0:D2}{1}.png", (n + 1), maxid), Util.center, false);
            img_battleicon.color = new Color(1, 1, 1, 1);


            Button bt = obj["AutoProd" + n].GetComponent<Button>();

            if (bt)
            {
                bt.enabled = true;
            }

            // Lv
            Text text_level = obj["AutoProd" + n].GetComponentInChildren<Text>();
            // The font size is forced to 26 each time the icon is drawn.
            text_level.fontSize = 26;

            if (charaNum[n] <= 0)
            {
                text_level.text = string.Empty;
            }
            else
            {
                text_level.text = "Lv." + charaNum[n];
            }
        }
        else
        {
            // メニュー下部
            Text text_level = obj["AutoProd" + n].GetComponentInChildren<Text>();
            text_level.text = string.Empty;

            // A count of -2 shows the small "chara_iconS" sprite with the button disabled. A count
            // of -1 shows the evolution icon in half-transparent grey with the button enabled. Any
            // other negative count only clears the level text.
            if (charaNum[n] == -2)
            {
                // バトルウィンドウ
                Image img_battleicon = obj["AutoProd" + n].GetComponent<Image>();
                img_battleicon.sprite = Util.GetSprite(string.Format("icon/chara_iconS_{0:D2}.png", (n + 1)), Util.center, false);
                img_battleicon.color = new Color(1, 1, 1, 1);

                Button bt = obj["AutoProd" + n].GetComponent<Button>();

                if (bt)
                {
                    bt.enabled = false;
                }
            }
            else if ( charaNum[n] == -1)
            {
                // バトルウィンドウ
                Image img_battleicon = obj["AutoProd" + n].GetComponent<Image>();
                img_battleicon.sprite = Util.GetSprite(string.Format("icon/chara_icon{0:D2}{1}.png", (n + 1), maxid), Util.center, false);
                img_battleicon.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

                Button bt = obj["AutoProd" + n].GetComponent<Button>();

                if (bt)
                {
                    bt.enabled = true;
                }
            }
        }
    }


}
