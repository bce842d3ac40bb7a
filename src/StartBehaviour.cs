using UnityEngine;

public class StartBehaviour : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		if( ManagerManager.instance.isInitedAllManager )
		{
			Application.LoadLevel("Title");
		}
	}
}
