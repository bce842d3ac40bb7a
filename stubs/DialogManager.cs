// Stand-in for the phone's native dialog: logs the message with its labels and keeps the callback
// until the host (the player) answers it with Answer(bool).
using System;
using UnityEngine;

public class DialogManager {
	public static readonly DialogManager instance = new DialogManager();
	string yes, no, submit;
	Action<bool> callback;

	public void SetLabel(string yes, string no, string submit) { this.yes = yes; this.no = no; this.submit = submit; }

	public void ShowSelectDialog(string message, Action<bool> callback) {
		Debug.Log(string.Format("Dialog: {0} [{1}] [{2}] ({3})", message, yes, no, submit));
		this.callback = callback;
	}

	// ホスト側：ダイアログに答える
	public void Answer(bool result) {
		Action<bool> c = callback;
		callback = null;
		c?.Invoke(result);
	}
}
