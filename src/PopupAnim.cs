using UnityEngine;

public class PopupAnim : MonoBehaviour {
	Animator animator;

	// Use this for initialization
	void Start () {
		// Animatorコンポーネントを取得
		animator = GetComponent<Animator>();
	}
	
	public void NotBuyAnim(){
		animator.Play("NotBuy");
	}
}
