/*
 * Keeps one persistent SpriteRenderer cover across scenes at sorting order 9999; duplicates
 * destroy themselves. Each LateUpdate moves it 0.5 along z from the main camera.
 */
using UnityEngine;

public class CoverManager : MonoBehaviour {

	public static CoverManager instance = null;
	public GameObject cam = null;
	public SpriteRenderer sr;

	void Start () {
		if(instance != null){
			Destroy(this.gameObject);
		}else{
			instance = this;
			sr = this.GetComponent<SpriteRenderer>();
			sr.enabled = true;
			sr.sortingOrder = 9999;
			DontDestroyOnLoad(this.gameObject);
		}
	}

	void LateUpdate () {
		if(cam == null){
			cam = GameObject.FindGameObjectWithTag("MainCamera");
		}

		if(cam != null){
			this.transform.position = cam.transform.position + new Vector3(0f,0f,0.5f);
		}
	}
}
