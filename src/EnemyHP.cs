/*
 * Sets the attached Image's fill to the enemy's HP ratio every 0.1 s from a coroutine that runs
 * for the object's lifetime.
 */
using UnityEngine;
using System.Collections;
using SylaRiaFramework;

public class EnemyHP : MonoBehaviour {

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
            // A max HP below 1 shows a full bar and skips the division. HP below 1 shows an empty
            // bar. Otherwise the ratio is clamped, so 250 of 1000 gives 0.25.
            if (App.EnemyMAXHP < 1)
            {
                effect.fillAmount = 1;
            }
            else if( App.enemyHP < 1)
            {
                effect.fillAmount = 0;
            }
            else
            {
                float n = (float)(App.enemyHP/ App.EnemyMAXHP);
                n = Mathf.Clamp01(n);
                effect.fillAmount = n;
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
}
