using UnityEngine;

public class FollowCamera : MonoBehaviour {
	GameObject cam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(cam == null){
			cam = GameObject.FindGameObjectWithTag("MainCamera");
		}

		if(cam == null){
			Debug.LogError("not found");
		}
		Vector3 pos = this.transform.position;
		pos = new Vector3(cam.transform.position.x,cam.transform.position.y,pos.z);
		this.transform.position = pos;
	}
}
