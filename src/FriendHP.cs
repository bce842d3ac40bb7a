/*
 * Sets the attached Image's fill to the friend's HP ratio every 0.2 s from a coroutine that runs
 * for the object's lifetime.
 */
using UnityEngine;
using System.Collections;
using SylaRiaFramework;

public class FriendHP : MonoBehaviour {

    private UnityEngine.UI.Image effect;

    // Use this for initialization
    void Start () {
        effect = GetComponent<UnityEngine.UI.Image>();
        StartCoroutine(IUpdate());
    }

    IEnumerator IUpdate()
    {
        while (true)
        {
            // Here the checks are against zero itself: a negative max shows a full bar and
            // negative HP an empty one. Otherwise the ratio is clamped, so 300 of 1200 gives 0.25.
            if (App.FriendMAXHP < 0)
            {
                effect.fillAmount = 1;
            }
            else if (App.friendHP < 0)
            {
                effect.fillAmount = 0;
            }
            else
            {
                float n = (float)(App.friendHP / App.FriendMAXHP);
                n = Mathf.Clamp01(n);
                effect.fillAmount = n;
            }

            yield return new WaitForSeconds(0.2f);
        }
    }
}
