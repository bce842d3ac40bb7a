/*
 * Floats a damage number upward and fades it out over two seconds. A static counter limits live
 * instances to 30.
 */
using UnityEngine;

using UnityEngine.UI;

public class DamageDispNum : MonoBehaviour {
	

	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	private static int dispcnt = 0;

	private Text uitext;				// uitext
	private float lifetimer;				// 生存時間計測用タイマー
	private float vy;	//y方向速度
	private float ay;	//y方向加速度
	
	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	// Use this for initialization
	void Start () {
		// The counter is raised before the check and lowered on rejection, so it counts only
		// instances that survive.
		dispcnt++;
		if(dispcnt > 30){
			dispcnt--;
			Destroy(gameObject);
			return;
		}

		// 生存時間用のタイマーに指定した秒数を設定
		vy = 500;
		ay = 0.9f;
		lifetimer = 2f;
		uitext = GetComponent<Text>();
		Color color = uitext.color;
	}
	
	// Update is called once per frame
	void Update () {
		// 生存時間計測ずみ？
		lifetimer -= Time.deltaTime;
		if (lifetimer < 0){
			dispcnt--;
			Destroy(gameObject);
			return;
		}

		Vector3 pos = transform.position;
		// vy shrinks by 0.9 each frame (500, 450, 405…), slowing the rise. Alpha is the remaining
		// time halved, so it falls from 1 to 0.
		vy *= ay;
		transform.position = new Vector3(pos.x, pos.y + Time.deltaTime * vy, pos.z);

		uitext.color = new Color(
			uitext.color.r,
			uitext.color.g,
			uitext.color.b,
			(lifetimer / 2)
		);
	}
}
