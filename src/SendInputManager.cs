/*
 * Forwards a click to the InputManager object by calling SendMessage with method, passing param
 * when it is non-empty, otherwise p, or no argument when isParam is false.
 */
using UnityEngine;

public class SendInputManager : MonoBehaviour {

	public string method;
	public bool isParam = false;
	public string param = string.Empty;
	public int p = 0;

	public void OnClick(){
		GameObject obj = GameObject.Find("InputManager");
		if(!isParam){
			obj.SendMessage (method);
		}else{
			if(param != string.Empty){
				obj.SendMessage (method, param);
			}else{
				obj.SendMessage (method, p);
			}
		}
	}
}
