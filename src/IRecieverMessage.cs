/*
 * What ButtonNavi calls on the object it finds, passing the sender and param.
 */
using UnityEngine;

// ButtonNaviから呼ばれる受け手
public interface IRecieverMessage {
	void OnRecieve(string callFuncName, GameObject sender, string param);
}
