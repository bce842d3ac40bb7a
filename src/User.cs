/*
 * Save data stored as JSON strings in PlayerPrefs under keys prefixed "user_". SetData only
 * changes the PlayerPrefs values, and Save writes them out.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace SylaRiaFramework {

	// セーブデータ（PlayerPrefsに保存）
	public static class User {

		public static int chip;
		public static string languageDir = "la_ja";

		// キーが無ければvalueはそのまま（文字列で保存された数値も読める）
		public static void GetData<T>(string key, ref T value) {
			if (PlayerPrefs.HasKey("user_" + key))
				value = JsonConvert.DeserializeObject<T>(PlayerPrefs.GetString("user_" + key));
		}

		public static void SetData<T>(string key, T value) {
			PlayerPrefs.SetString("user_" + key, JsonConvert.SerializeObject(value));
		}

		public static void Save() {
			PlayerPrefs.Save();
		}
	}
}
