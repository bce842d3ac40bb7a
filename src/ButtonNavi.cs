/*
 * On OnTouch, finds the object named recieverName and hands the touch and param to its
 * IRecieverMessage; if no such object exists, nothing is called.
 */
using UnityEngine;

// タッチされたら受け手（名前で探す）のOnRecieveを呼ぶ
public class ButtonNavi : MonoBehaviour {

	[SerializeField]
	string recieverName = "TitleView";
	[SerializeField]
	string param = string.Empty;

	void OnTouch () {
		GameObject reciever = GameObject.Find(recieverName);
		if (reciever == null) {
			return;
		}
		reciever.GetComponent<IRecieverMessage>().OnRecieve("OnTouch", gameObject, param);
	}
}
