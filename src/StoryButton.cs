/*
 * At Start, enables the story button when column 2 of the current stage's data is non-empty;
 * otherwise it tints the button black and disables the collider.
 */
using UnityEngine;
using SylaRiaFramework;

public class StoryButton : MonoBehaviour {

    SpriteRenderer sr;
    BoxCollider2D bc2d;

	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
        bc2d = GetComponent<BoxCollider2D>();

        if (App.stagedata[App.stage][2] != string.Empty)
        {
            sr.color = new Color(1, 1, 1, 1);
            bc2d.enabled = true;
        }
        else
        {
            sr.color = new Color(0, 0, 0, 1);
            bc2d.enabled = false;
        }
    }
}
