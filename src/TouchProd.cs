/*
 * Tracks App.touchID and calls UpdateTouchProd when it changes. Any frame is skipped while the
 * game is finished or any of the checked clear, game-over, coin, next-stage, retry or loading
 * animations is running.
 */
using UnityEngine;

using SylaRiaFramework;

public class TouchProd : MonoBehaviour {

    int touchID = 0;

    // Use this for initialization
    void Start () {
        touchID = App.touchID;
        UpdateTouchProd();
    }
	
	// Update is called once per frame
	void Update () {

        if(App.isFinish)
        {
            return;
        }

        if ( App.isClearAnim)
        {
            return;
        }

        if (App.isGameOverAnim)
        {
            return;
        }

        if (App.isCoinGetAnim)
        {
            return;
        }

        if (App.isNextStageAnim)
        {
            return;
        }

        if (App.isRetryStageAnim)
        {
            return;
        }

        if (App.isLoadingAnim)
        {
            return;
        }

        // The cached ID is updated only after every guard passes, so a change made during an
        // animation is picked up on the first frame after all the flags clear.
        if (touchID == App.touchID)
        {
            return;
        }

        touchID = App.touchID;
        UpdateTouchProd();
    }

    void UpdateTouchProd()
    {
        
    }
}
