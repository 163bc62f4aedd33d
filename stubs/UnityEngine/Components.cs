// Stand-in for the Unity engine (UnityEngine's built-in components): cameras, colliders, rigidbodies,
// renderers, text, lines, audio and the immediate-mode GUI, with only the members the game, its start
// and its tests call. Nothing is drawn or heard: renderers, text and sounds only keep their state.
using System;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;

		public static Camera[] allCameras {
			get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray(); }
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>Half the width and height of the view at that distance in front of the camera.</summary>
		Vector2 HalfView(float distance) {
			float h = orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector2(h * aspect, h);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v) {
			Vector2 half = HalfView(v.z);
			return transform.position + transform.rotation * new Vector3((v.x * 2 - 1) * half.x, (v.y * 2 - 1) * half.y, v.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 half = HalfView(local.z);
			return new Vector3((local.x / half.x + 1) / 2 * Screen.width, (local.y / half.y + 1) / 2 * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
	}

	public class Collider : Component {
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			float d;
			hitInfo = new RaycastHit();
			if(!bounds.IntersectRay(ray, out d) || d > maxDistance) return false;
			hitInfo.point = ray.GetPoint(d);
			hitInfo.distance = d;
			hitInfo.collider = this;
			return true;
		}

		/// <summary>The world box around a local box of that center and size.</summary>
		internal static Bounds WorldBox(Transform t, Vector3 center, Vector3 size) {
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
			for(int i = 0; i < 8; i++) {
				Vector3 corner = center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
				Vector3 w = t.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
			return new Bounds((min + max) / 2, max - min);
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return WorldBox(transform, center, size); } }
	}

	public class CharacterController : Collider { }

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	/// <summary>Moves by its velocity each physics step; no gravity, no spin.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool freezeRotation;

		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force / mass * Time.deltaTime; }
	}

	public class Collision {
		public GameObject gameObject { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		public Collision(GameObject gameObject, Vector3 relativeVelocity) { this.gameObject = gameObject; this.relativeVelocity = relativeVelocity; }
	}

	public class Shader : Object {
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Color color = Color.white;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material materialValue;
		public Material material {
			get { return materialValue ?? (materialValue = new Material(Shader.Find("Diffuse"))); }
			set { materialValue = value; }
		}

		/// <summary>A unit box; for a text, a box that grows with its lines, 0.1 a character from the upper left.</summary>
		public Bounds bounds {
			get {
				TextMesh text = GetComponent<TextMesh>();
				if(text == null) return Collider.WorldBox(transform, Vector3.zero, Vector3.one);
				string[] lines = text.text.Split('\n');
				Vector3 size = new Vector3(lines.Max(l => l.Length) * 0.1f, lines.Length * 0.1f, 0);
				return Collider.WorldBox(transform, new Vector3(size.x / 2, -size.y / 2, 0), size);
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component {
		public string text = "";
		public int fontSize;
	}

	public class LineRenderer : Renderer {
		Vector3[] points = new Vector3[0];
		public Color startColor, endColor;
		public float startWidth, endWidth;

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { return points[index]; }
	}

	/// <summary>Has no clip: a sound that starts plays for the rest of that frame.</summary>
	public class AudioSource : Behaviour {
		public float volume = 1;
		int playedFrame = -1;
		public void Play() { playedFrame = Engine.frameCount; }
		public bool isPlaying { get { return playedFrame == Engine.frameCount; } }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class GUI {
		/// <summary>True on the frame the mouse goes down inside the rect (GUI space: y from the top).</summary>
		public static bool Button(Rect position, string text) {
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}
}
