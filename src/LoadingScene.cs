/*
 * Downloads asset zip archives that are split into numbered parts, shows progress, then moves to
 * the home scene. One persistent instance runs LoadProcess, which waits for App.isInit and then
 * handles each archive in turn. LoadSlice reads the part count from slice.txt, parts are requested
 * through ServerManager.Download counting down from the highest number, and Zipper.UnZip is called
 * with the archive path and part count. ServerManager.status is polled throughout; these loops
 * treat 1 as busy, 0 as success and 2 as failure.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;
using Bege;

using UnityEngine.UI;

public class LoadingScene : MonoBehaviour {
	SpriteRenderer sr;
	Rect rect;
	SpriteRenderer progressBar;
	public static LoadingScene instance = null;
	string[] animationFile;
	string[] screenshot;
	string[,] sharemes;
	int[,] splitcnt;
	Text showDownloadZIPText;
	Text annotationText;
	int splitcounter = 0;
	string nowloadFile = string.Empty;
	int alreadyLoading = 0;//**他の人もダウンロードしていたら、その減算用
	/// <summary>
	/// Part count read from slice.txt; it stays 0 when the text doesn't parse, so no parts are
	/// requested.
	/// </summary>
	int splitMAX = 0;
	void Start () {
		if(instance != null){
			Destroy(this.gameObject);
		}else{
			instance = this;
			DontDestroyOnLoad(this.gameObject);

			showDownloadZIPText = this.transform.FindDeep("ShowDownloadZIP").GetComponent<Text>();

			annotationText = this.transform.FindDeep("Annotation").GetComponent<Text>();
			annotationText.text = SylaRiaFramework.App.GetLang("download_annotation");

			SylaRiaFramework.App.isLoadingAnim = false;

			string[] items = new string[]{"se","icon","item_popup"};
			StartCoroutine(LoadProcess(items));
		}
	}

	IEnumerator LoadSlice(){
		//分割数を読み込む
		using (WWW www = new WWW(SylaRiaFramework.Server.APP_ROOT+"/zip/"+nowloadFile + "/slice.txt"))
		{
			yield return www;
			
			//エラーがあったときはエラーを吐き出し、失敗とする
			if (www.error != null)
			{
				Debug.Log(www.error+" "+SylaRiaFramework.Server.APP_ROOT+"/zip/"+nowloadFile + "/slice.txt");
				// Status 2 makes LoadProcess skip the remaining downloads and the unzip for this
				// archive.
				ServerManager.instance.status = 2;
			}
			else
			{
				int.TryParse(www.text,out splitMAX);
				splitcounter = splitMAX;
				
				SylaRiaFramework.App.isLoadingAnim = true;
			}
		}
	}

	void DispGage(){
		// Maps progress in 0..1 to 1..8 lit hearts: 0.5 gives (int)350 / 100 + 1 = 4, and 1.0
		// gives all 8.
		int cnt = (int)(ServerManager.instance.progress * 700) / 100 + 1;

		for(int i=1;i<=8;i++)
		{
			if(i > cnt)
			{
				this.transform.FindDeep("load_gageheart"+i).GetComponent<Renderer>().enabled = false;
			}else{
				this.transform.FindDeep("load_gageheart"+i).GetComponent<Renderer>().enabled = true;
			}
		}
	}

	public IEnumerator LoadProcess(string[] zipname){
		// Waits for App.isInit before touching any server state.
		while(true){
			if(SylaRiaFramework.App.isInit){
				break;
			}
			yield return null;
		}

		GameObject root = transform.FindDeep("LoadingRoot");
		if(root == null){
			root = SylaRiaFramework.Util.CreateGameObject("Prefab/LoadingRoot","LoadingRoot",transform);
		}

		for(int i=0;i<zipname.Length;i++){
			// Per-archive counters are reset before each slice lookup.
			splitcounter = 0;
			splitMAX = 0;
			alreadyLoading = 0;

			nowloadFile = zipname[i];
			yield return StartCoroutine(LoadSlice());
			
			DispGage();

			while(ServerManager.instance.status == 1){ yield return null; }

			// First pass: requests parts counting down from splitcounter, one per frame, adding
			// each accepted request with status 0 to alreadyLoading; it stops at the first refused
			// request or nonzero status.
			for(int j=0; j < splitMAX; j++){
				bool isDownload = false;
				if(splitcounter > 0){
					isDownload = ServerManager.instance.Download(SylaRiaFramework.Server.APP_ROOT+"/zip/" + nowloadFile + "/" + nowloadFile + ""
					                                             , nowloadFile, "zip", 10f, splitcounter);
					splitcounter --;
				}
				DispGage();
				yield return null;
				if(ServerManager.instance.status == 0 && isDownload){
					alreadyLoading ++;
				}else{
					break;
				}
			}

			while(ServerManager.instance.status == 1){ yield return null; }
			
			if(ServerManager.instance.status != 2)
			{
				// Second pass retries the current part every frame until Download accepts it, and
				// only then moves to the next lower part.
				while(splitcounter > 0){
					bool isDownloaded = false;
					isDownloaded = ServerManager.instance.Download(SylaRiaFramework.Server.APP_ROOT+"/zip/" + nowloadFile + "/" + nowloadFile + ""
					                                               , nowloadFile, "zip", 10f, splitcounter);
					DispGage();
					yield return null;
					if(isDownloaded)
					{
						splitcounter--;

						// Progress excludes the first pass: splitMAX 10, alreadyLoading 3 and
						// splitcounter 4 show 3/7; a zero on either side is shown as 1.
						int bunbo = splitMAX - alreadyLoading;
						int bunsi = splitMAX - splitcounter - alreadyLoading;
						
						if(bunbo == 0)bunbo = 1;
						if(bunsi == 0)bunsi = 1;
						
						showDownloadZIPText.text = string.Empty + bunsi + "/" + bunbo;
						yield return null;
					}
				}

				while(ServerManager.instance.status == 1){ yield return null; }

				Debug.Log("Unzip");
				// Runs only when the archive wasn't marked failed.
				Zipper.UnZip(Application.persistentDataPath+ "/zip/" + nowloadFile + ".zip", splitMAX);
			}
		}

		// The loading root is removed only after every archive is done, then the home scene is
		// loaded.
		SylaRiaFramework.App.isLoadingAnim = false;
		Destroy(root);
		CameraUtility.instance.SceneTrans("HomeScene");
	}
}
