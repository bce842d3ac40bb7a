/*
 * Each frame keeps this object at followObj's X and Y plus relativePos, leaving its own Z. While
 * followObj is unset, it finds both objects by path, reparents itself under followParent and moves
 * itself last among its siblings. Following starts on the next frame.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {

	//----------------------------------------------
	// フィールド
	//----------------------------------------------
	
	//追いかけて欲しい物体
	[SerializeField]
	GameObject followObj;
	//空で。
	[SerializeField]
	GameObject followParent;
	//これを持ってる物体からの相対位置
	[SerializeField]
	public Vector3 relativePos;
	//追いかけるオブジェクトのパス
	[SerializeField]
	public string followObjpath = "";
	//追いかけるオブジェクトのパス
	[SerializeField]
	public string followParentpath = "";

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Update is called once per frame
	void Update () {
		if(followObj != null){
			transform.position = new Vector3
			(followObj.transform.position.x + relativePos.x,
			 followObj.transform.position.y + relativePos.y,
			 transform.position.z);
		}else{
			// The lookup repeats every frame until Find returns an object.
			followObj = GameObject.Find(followObjpath);
			followParent = GameObject.Find(followParentpath);

			// ここで親を指定すると、Layouteにフィットできなくてラグができるので
			// 基本的に設置物はInstantiateで生成するようにしよう
			transform.SetParent(followParent.transform);
			// 2Dで重なりを解消するためのやつ
			transform.SetAsLastSibling();
		}
	}
}
