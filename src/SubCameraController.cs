/*
 * Snaps this object to mainCamera's full position every frame, and does nothing while it is
 * unassigned.
 */
using UnityEngine;

public class SubCameraController : MonoBehaviour {

    public UnityEngine.GameObject mainCamera;

	void Start () {
	
	}
	
	void Update () {
	    if(mainCamera == null)
        {
            return;
        }

        transform.position = mainCamera.transform.position;
		
	}
}
