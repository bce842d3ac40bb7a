// Stand-in for the Unity engine (no Unity here): the player loop (Awake, Start, Update, coroutines, LateUpdate,
// destroy at the end of the frame, scene loads) and the host's side that Unity's scene files and player would do:
// the scenes and prefabs that the host registers, one frame at a time, the mouse, and a reset for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
		public static string PersistentDataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "persistent");

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string levelToLoad;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static List<Component> building;
		internal static int frameCount;
		internal static bool mouseHeld, mouseDown, mouseUp, pressPending, releasePending;
		internal static Vector3 mousePosition;

		//----------------------------------------------
		// ホスト側
		//----------------------------------------------

		// 1フレーム進める
		public static void Frame(float seconds) {
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			mouseDown = pressPending; mouseUp = releasePending && !pressPending;
			if (mouseDown) mouseHeld = true;
			if (mouseUp) mouseHeld = false;
			pressPending = false; releasePending = releasePending && !mouseUp;

			foreach (Component c in Live()) {
				if (c.started || !Runs(c)) continue;
				c.started = true;
				if (Call(c, "Start", null, out object r) && r is IEnumerator e) StartCoroutine((MonoBehaviour)c, e);
			}
			foreach (Component c in Live()) if (c.started && Runs(c)) Call(c, "Update");
			Resume(false);
			foreach (Component c in Live()) if (c.started && Runs(c)) Call(c, "LateUpdate");
			Resume(true);

			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o is GameObject go) Remove(go); else RemoveComponent((Component)o);
			}
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in objects.Where(o => o.transform.parent is null && !o.keepOnLoad).ToList()) Remove(go);
				Build(() => { Scenes[level](); return null; });
			}
		}

		public static void Press(Vector2 screenPoint) {
			mousePosition = new Vector3(screenPoint.x, screenPoint.y, 0);
			pressPending = true;
		}
		public static void Release() { releasePending = true; }

		// テスト用：全てを忘れる
		public static void Reset() {
			foreach (GameObject go in objects.ToList()) Remove(go);
			coroutines.Clear(); destroyQueue.Clear(); levelToLoad = null;
			PlayerPrefs.values = null;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
			mouseHeld = mouseDown = mouseUp = pressPending = releasePending = false;
		}

		//----------------------------------------------
		// 生成と起動
		//----------------------------------------------

		// シーンやプレハブは出来上がってから起きる
		internal static GameObject Build(Func<GameObject> builder) {
			List<Component> outer = building;
			building = new List<Component>();
			GameObject root = builder();
			List<Component> made = building;
			building = outer;
			foreach (Component c in made) Added(c);
			return root;
		}

		internal static void Added(Component c) {
			if (c is Transform) return;
			if (building != null) building.Add(c); else TryAwake(c);
		}

		internal static void Wake(GameObject go) {
			foreach (Component c in Subtree(go).ToList())
				if (!(c is Transform) && (building == null || !building.Contains(c))) TryAwake(c);
		}

		static void TryAwake(Component c) {
			// Unity follows Awake with OnEnable. This stub never sends OnEnable, either here or on
			// SetActive(true).
			if (!c.awoken && c.gameObject.activeInHierarchy) { c.awoken = true; Call(c, "Awake"); }
		}

		internal static IEnumerable<Component> Subtree(GameObject go) {
			return go.components.Concat(go.transform.children.ToList().SelectMany(t => Subtree(t.gameObject)));
		}

		static List<Component> Live() { return objects.ToList().SelectMany(o => o.components.ToList()).ToList(); }
		static bool Runs(Component c) {
			return !c.destroyed && c.awoken && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		}

		//----------------------------------------------
		// 破棄
		//----------------------------------------------
		static void Remove(GameObject go) {
			if (go.destroyed) return;
			foreach (Transform t in go.transform.children.ToList()) Remove(t.gameObject);
			bool wasActive = go.activeInHierarchy;
			foreach (Component c in go.components.ToList()) {
				// Only OnDisable is sent here. Unity also sends OnDestroy to each destroyed
				// component that had woken, and this stub never does.
				if (wasActive && c.awoken) Call(c, "OnDisable");
				c.destroyed = true;
			}
			go.transform.SetParent(null);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void RemoveComponent(Component c) {
			if (c.gameObject.activeInHierarchy && c.awoken) Call(c, "OnDisable");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		//----------------------------------------------
		// メッセージ（privateメソッドも呼ぶ）
		//----------------------------------------------
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static bool Call(Component c, string name, object arg = null) { return Call(c, name, arg, out _); }

		static bool Call(Component c, string name, object arg, out object result) {
			result = null;
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m)) {
				for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(c.GetType(), name)] = m;
			}
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			// An exception thrown inside a message is rethrown with its own stack and ends the
			// frame. Unity logs it instead and goes on with the other scripts.
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		//----------------------------------------------
		// コルーチン
		//----------------------------------------------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co) {
			co.frame = frameCount;
			if (!co.routine.MoveNext()) { co.done = true; coroutines.Remove(co); return; }
			co.wait = co.routine.Current;
			if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
		}

		static void Resume(bool endOfFrame) {
			foreach (Coroutine co in coroutines.ToList()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
				// Only the yield types listed here ever resume. Any other yielded object stalls
				// the coroutine for good, whereas Unity treats an unknown value like null and
				// waits one frame.
				bool ready = endOfFrame ? co.wait is WaitForEndOfFrame : co.frame < frameCount && co.wait switch {
					null => true,
					WaitForSeconds _ => Time.time >= co.until,
					Coroutine inner => inner.done,
					WWW www => www.isDone,
					_ => false,
				};
				if (ready) Step(co);
			}
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}
