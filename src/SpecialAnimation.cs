/*
 * Plays the animator state "effect_" plus App.spAttackID while App.isEffectAnim is set, and "Stop"
 * otherwise, switching only when the flag changes.
 */
using UnityEngine;
using SylaRiaFramework;


public class SpecialAnimation : MonoBehaviour {

    bool isAnim;
    Animator animator;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
        // Seeded from the flag, so if it is already true here, Stop stays until the flag turns off
        // and on again.
        isAnim = App.isEffectAnim;
        animator.Play("Stop");
    }
	
	// Update is called once per frame
	void Update () {
        if (isAnim == App.isEffectAnim)
        {
            return;
        }

        isAnim = App.isEffectAnim;
        UpdateAnim();

    }

    void UpdateAnim()
    {
        if (isAnim)
        {
            animator.Play("effect_" + App.spAttackID);
        }
        else
        {
            animator.Play("Stop");
        }
    }

}
