// Stand-in for the Unity engine (no Unity here): values, time, input, the log, PlayerPrefs, Resources and Application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
		public static float Clamp01(float value) { return Math.Min(Math.Max(value, 0f), 1f); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Screen {
		public static int width = 640;
		public static int height = 1136;
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		/// <summary>
		/// The button argument is ignored in this stub, so every button reads the same state,
		/// unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return Engine.mouseDown; }
		public static bool GetMouseButton(int button) { return Engine.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return Engine.mouseUp; }
	}

	public static class Physics2D {
		// その点を含む有効なBoxCollider2D（後から作られたものが手前）
		public static Collider2D OverlapPoint(Vector2 point) {
			// Only BoxCollider2D counts in this stub, as a box of its size centred on the object
			// with no offset, scale or rotation, and the last created object wins; Unity tests
			// every Collider2D shape.
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>())
				.LastOrDefault(c => c != null && c.enabled
					&& Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2
					&& Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2);
		}
	}

	// persistentDataPathのファイルに保存する
	public static class PlayerPrefs {
		internal static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists(FilePath)
						? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				return values;
			}
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) {
			return Values.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue = "") {
			return Values.TryGetValue(key, out string v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values));
		}
	}

	public static class Resources {
		public static T Load<T>(string path) where T : Object {
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (typeof(T) == typeof(TextAsset)) {
				string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir, last + ".*").FirstOrDefault() : null;
				return file == null ? null : new TextAsset { name = last, text = File.ReadAllText(file) } as T;
			}
			// Any Sprite path gives a new, empty, named Sprite in this stub, where Unity gives
			// null for a path that does not exist.
			if (typeof(T) == typeof(Sprite)) return new Sprite { name = last } as T;   // 絵は無い：空の代わり
			if (typeof(T) == typeof(GameObject)) {
				Func<GameObject> build;
				// A path not registered in Engine.Prefabs gives an empty object named after its
				// last segment in this stub, where Unity gives null.
				if (!Engine.Prefabs.TryGetValue(path, out build)) build = () => new GameObject(last);
				return new GameObject(last, build) as T;
			}
			return null;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		// フレームの終わりに読み込む
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}
}
