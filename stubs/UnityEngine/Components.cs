// Stand-in for the Unity engine (no Unity here): renderers, animator, collider, camera and assets. Nothing is drawn
// and no clip plays: each keeps what the scripts set, so that the game's state can be read back.
using System.Linq;

namespace UnityEngine {

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	// 最後に再生したステートを覚えるだけ（クリップは再生しない）
	public class Animator : Behaviour {
		string state = "";
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public struct AnimatorStateInfo {
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return Short(state) == Short(name); }
		static string Short(string s) { return s.StartsWith("Base.") ? s.Substring(5) : s; }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Camera : Behaviour {
		public static Camera main {
			// Unity's Camera.main gives the first enabled camera tagged MainCamera. This stub
			// checks only that the camera's object is active and ignores the Camera's own enabled
			// flag.
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		// 1ピクセル1単位、画面の中心がカメラの位置
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + p.x - Screen.width / 2f, c.y + p.y - Screen.height / 2f, p.z);
		}
	}

	public class Sprite : Object {
		public Bounds bounds;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite {
				name = texture.name,
				bounds = new Bounds { center = new Vector3(rect.width * (0.5f - pivot.x), rect.height * (0.5f - pivot.y), 0) }
			};
		}
	}

	public struct Bounds {
		public Vector3 center;
	}

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		// PNGのIHDRから幅と高さを読む
		public bool LoadImage(byte[] data) {
			// Unity's LoadImage also decodes JPG and fills in the pixels. This stub accepts only
			// data that carries the PNG signature letters, and it keeps nothing but the size.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public interface ICanvasRaycastFilter {
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}

	public class SerializeField : System.Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
		public Color color = new Color(0, 0, 0, 1);
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour {
		public float value;
	}
}

namespace UnityEngine.EventSystems { }
namespace UnityEngine.SceneManagement { }
