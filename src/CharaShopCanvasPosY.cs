/*
 * At scene start, moves this object so its Y is 200 units above the object named "Footer", keeping
 * its own X and Z.
 */
using UnityEngine;

public class CharaShopCanvasPosY : MonoBehaviour {
	// シーン開始時にPositionのY成分を変える

	//----------------------------------------------
	// フィールド
	//----------------------------------------------
	
	private Transform footer;
	
	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	// Use this for initialization
	void Start () {
		// フッタートランスフォーム取得
		footer = GameObject.Find("Footer").transform;
		Vector3 pos = transform.position;
		transform.position = new Vector3(pos.x, footer.position.y + 200, pos.z);
	}
}
