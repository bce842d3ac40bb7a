// Stand-in for the Unity engine (no Unity here): Object, GameObject, Component, MonoBehaviour and Transform,
// with Unity's fake null, the hierarchy and the wake-up of components. Only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// Unity's fake null: a destroyed object equals null and is false
		static bool Alive(Object o) { return o is not null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o is null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { if (Alive(obj)) Engine.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keepOnLoad = true;
		}
		/// <summary>
		/// Unity copies the given object as it stands. This stub runs the prefab's builder again,
		/// so later changes to the original are not carried over, and a GameObject made with the
		/// public constructor has no builder.
		/// </summary>
		public static GameObject Instantiate(GameObject original) { return Engine.Build(original.builder); }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal Func<GameObject> builder;
		internal bool keepOnLoad;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		internal GameObject(string name, Func<GameObject> builder) { this.name = name; this.builder = builder; }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (active == value) return;
			List<Component> before = Engine.Subtree(this).Where(c => c.awoken && c.gameObject.activeInHierarchy).ToList();
			active = value;
			if (value) Engine.Wake(this);
			else foreach (Component c in before) Engine.Call(c, "OnDisable");
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component c in components.ToList())
				received |= Engine.Call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Unity's Find also accepts a path with slashes. Here only a whole name matches.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() {
			return Engine.Subtree(gameObject).Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a plain field. In Unity, position is in world space and children move with their
		/// parent; here, moving a parent leaves its children where they are.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }

		public void SetParent(Transform p) {
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
		public void SetAsLastSibling() {
			if (parent is null) return;
			parent.children.Remove(this);
			parent.children.Add(this);
		}
		public Transform FindChild(string n) { return children.FirstOrDefault(c => c.gameObject.name == n); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
