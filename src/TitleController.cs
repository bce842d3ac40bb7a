/*
 * Runs the title screen as a small state machine shared with TitleView and TitleModel on the same
 * object. Start renames the object, sets LOADING and, once InputManager2 exists, hooks it so a
 * button release sends OnTouch to the released object. Update moves to TITLE once
 * TitleModel.isInited is set and enables the view. In TITLE, a message from the Bt_Bg sender loads
 * the Main scene and resets the main camera's position.
 */
using UnityEngine;
using System.Collections;

public class TitleController : MonoBehaviour,IRecieverMessage {

	public enum TITLE_STATUS
	{
		LOADING = 0,
		TITLE,
		MENU,
		SHOP,
		NONE
	}

	public	TITLE_STATUS		status;
	private	TITLE_STATUS		oldStatus;
	private	TitleView			titleView;
	private	TitleModel			titleModel;

	private	string				objectName = "TitleView";

	public	void	OnRecieve( string callFuncName, GameObject sender, string param ){
		Debug.Log( string.Format("callFuncName:" +  callFuncName + ", sender:" + sender + ", param:" + param + "" ) );

		if( status == TITLE_STATUS.TITLE )
		{
			if( sender.name == "Bt_Bg" )
			{	// ゲームスタートボタン
				// Setting NONE first means later messages are ignored once the scene load has been
				// requested.
				status = TITLE_STATUS.NONE;
				Application.LoadLevel("Main");
				
				// カメラ位置リセット（固定処理）.
				Camera camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
				camera.transform.position = new Vector3( 5520.0f, -8300.0f, -15.0f );
			}
		}
	}

	// Use this for initialization
	void Start () {
		gameObject.name = objectName;
		status = TITLE_STATUS.LOADING;
		oldStatus = TITLE_STATUS.LOADING;

		titleView = GetComponent<TitleView>();
		titleModel = GetComponent<TitleModel>();

		StartCoroutine( Init() );
	}

	private IEnumerator Init() {
		while (InputManager2.instance == null)
		{	// インプットマネージャーの初期化されるまで待機.
			yield return null;
		}

		InputManager2.instance.OnButtonDown = (GameObject obj) =>
		{
			return;
		};
		
		InputManager2.instance.OnButtonOn = (GameObject obj) =>
		{
			return;
		};
		
		InputManager2.instance.OnButtonOff = () =>
		{
			return;
		};
		
		InputManager2.instance.OnButtonUp = (GameObject obj) =>
		{
			obj.SendMessage( "OnTouch" , null, SendMessageOptions.DontRequireReceiver );
			return;
		};
	}
	
	// Update is called once per frame
	void Update () {
		switch( status )
		{
		case TITLE_STATUS.LOADING:

			if( titleModel.isInited == false )
				break;

			status = TITLE_STATUS.TITLE;

			// 初期化ここから.
			
			// 描画有効化（各リソース読み込み、準備後に描画）.
			titleView.Init();
			break;
		}

		oldStatus = status;
	}
}
