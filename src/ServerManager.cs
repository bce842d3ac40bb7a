/*
 * Reads the server settings on Start and fetches one numbered part of a split zip into
 * persistentDataPath/zip. Download returns true at once for a part already on disk and refuses
 * while a fetch runs (status 1). Otherwise it starts Fetch, which sets status 2 on timeout or
 * error. On success Fetch writes the file, sets progress to 1 and returns status to 0, so callers
 * poll status.
 */
using System.Collections;
using System.IO;
using UnityEngine;

// サーバーの設定とzipの分割ダウンロード
public class ServerManager : MonoBehaviour {

	public static ServerManager instance = null;
	public bool isServerInited = false;
	public int status = 0;			// 0 待機, 1 ダウンロード中, 2 失敗
	public float progress = 0f;	// 0〜1

	void Awake () {
		instance = this;
	}

	void Start () {
		isServerInited = SylaRiaFramework.Server.Init();
	}

	// url の part 番目を persistentDataPath/zip/<fileName>.<ext>.<part> に取る（取り込み中はfalse）
	public bool Download(string url, string fileName, string ext, float timeout, int part) {
		if (status == 1) {
			return false;
		}
		// Clearing a failed status (2) lets the same part be requested again. For example,
		// fileName "res", ext "zip" and part 2 give zip/res.zip.2, fetched from url + ".zip.2".
		status = 0;
		string path = Application.persistentDataPath + "/zip/" + fileName + "." + ext + "." + part;
		if (File.Exists(path)) {
			return true;
		}
		status = 1;
		progress = 0f;
		StartCoroutine(Fetch(url + "." + ext + "." + part, path, timeout));
		return true;
	}

	IEnumerator Fetch(string url, string path, float timeout) {
		using (WWW www = new WWW(url)) {
			float timer = 0f;
			do {
				yield return null;
				timer += Time.deltaTime;
				if (!www.isDone && timer > timeout) {
					Debug.Log("timeout " + url);
					status = 2;
					yield break;
				}
			} while (!www.isDone);
			if (www.error != null) {
				Debug.Log(www.error + " " + url);
				status = 2;
				yield break;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, www.bytes);
			progress = 1f;
			status = 0;
		}
	}
}
