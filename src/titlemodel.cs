/*
 * Signals through isInited, which TitleController polls, that title data is ready. Start waits in
 * 0.1 s steps for ServerManager to exist and report isServerInited, then runs Init, which sets
 * isInited a frame later. The download callbacks are created in Awake and dropped in OnDisable.
 * The success callback splits the response at the first "|" and parses the rest as JSON before
 * also setting isInited.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using MiniJSON;
using Hashtable = System.Collections.Hashtable;

public class TitleModel : MonoBehaviour {

	private	Action<string> 			OnDownloadSuccess;
	private	Action<string> 			OnDownloadFailed;

	public	bool					isInited;			// trueで初期化完了.

	public static string TITLE_MODEL_URL = "http://cardapp-host.example/spapp_gp/cardapp/Model/TitleModel.php";

	void Awake() {
		OnDownloadSuccess = (res) => {
			string[] hoge = res.Split("|".ToCharArray(),2);
            var dict = Json.Deserialize(hoge[1]) as Dictionary<string,object>;
			isInited = true;
		};
		
		OnDownloadFailed = (res) => {
			return;
		};
	}
	
	IEnumerator Start () {
		// ユーザー情報初期化
		isInited = false;

		// ServerManager. (必須)
		while( ServerManager.instance == null )
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		while( !ServerManager.instance.isServerInited )
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		// 初期化.
		yield return StartCoroutine( Init() );
	}
	
	void OnDisable(){
		OnDownloadSuccess = null;
		OnDownloadFailed = null;
	}

	private void DownloadGameData(){

	}

	private IEnumerator Init(){
		yield return null;

		isInited = true;
	}
}
