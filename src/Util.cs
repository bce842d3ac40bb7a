/*
 * Creates objects from Resources prefabs and turns PNG files under persistentDataPath into
 * sprites. CreatePopup can also record the object in App.nowPopupObj, which other code polls to
 * tell when a popup is open. GetSprite caches by full path, and reload forces a fresh read that
 * replaces the cached entry.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SylaRiaFramework {

	public static class Util {

		public static readonly Vector2 center = new Vector2(0.5f, 0.5f);
		static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

		// プレハブを生成する
		public static GameObject CreateGameObject(string path, string name, Transform parent) {
			GameObject obj = Object.Instantiate(Resources.Load<GameObject>(path));
			obj.name = name;
			if (parent != null) obj.transform.SetParent(parent);
			return obj;
		}

		// isNowPopup：App.nowPopupObjにする
		public static GameObject CreatePopup(string path, string name, Transform parent, bool isNowPopup) {
			GameObject obj = CreateGameObject(path, name, parent);
			if (isNowPopup) App.nowPopupObj = obj;
			return obj;
		}

		// persistentDataPathのPNG（無ければnull）
		public static Sprite GetSprite(string relativePath, Vector2 pivot, bool reload) {
			string path = Path.Combine(Application.persistentDataPath, relativePath);
			if (!reload && sprites.TryGetValue(path, out Sprite cached)) return cached;
			if (!File.Exists(path)) return null;
			Sprite sprite = ImageToSprite(File.ReadAllBytes(path), pivot);
			sprite.name = Path.GetFileNameWithoutExtension(path);
			sprites[path] = sprite;
			return sprite;
		}

		public static Sprite ImageToSprite(byte[] bytes, Vector2 pivot) {
			// The 2×2 size is only a starting point: LoadImage resizes the texture to the image,
			// so the rect covers the whole picture.
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(bytes);
			return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), pivot);
		}
	}
}
