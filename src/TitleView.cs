/*
 * Hides the tap prompt image at Start and shows it only when TitleController calls Init after the
 * model has finished loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleView : MonoBehaviour {

	private	TitleController	titleController;
	private	TitleModel		titleModel;

	public	Image			uiImage_Tap;

	// Use this for initialization
	void Start () {
		titleController = GetComponent<TitleController>();
		titleModel = GetComponent<TitleModel>();

		uiImage_Tap.enabled = false;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init()
	{
        uiImage_Tap.enabled = true;
	}
}
