// Stand-in for the Unity engine (UnityEngine's object tree): objects, components, behaviours and
// transforms, with only the members the game, its start and its tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>Removes the object at the end of the frame, as the engine does.</summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

		public static Object[] FindObjectsOfType(Type type) {
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components)
				.Where(c => type.IsInstanceOfType(c)).ToArray();
		}

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
	}

	public sealed class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag here, and FindGameObjectsWithTag returns nothing for an
		/// unknown one; Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { active = value; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>
		/// Only creates and lists the component; Unity runs its Awake inside AddComponent when the
		/// object is active.
		/// </summary>
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Matches the whole name only; Unity also reads a name containing slashes as a path down
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.timers.Add(new Engine.Timer(this, methodName, time, 0)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.timers.Add(new Engine.Timer(this, methodName, time, repeatRate));
		}
		public void CancelInvoke(string methodName) {
			foreach(Engine.Timer t in Engine.timers)
				if(t.behaviour == this && t.method == methodName) t.cancelled = true;
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Quaternion localRotationValue = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value.normalized; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		/// <summary>Keeps the world position and rotation, as Unity 4 does.</summary>
		public Transform parent {
			get { return parentTransform; }
			// World scale is not kept: localScale stays as it was, where Unity adjusts it so the
			// object keeps its size.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 w = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? w : parentTransform.TransformPoint(w);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			if(parentTransform != null) p = parentTransform.InverseTransformPoint(p);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) {
			Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
			if(relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) {
			Vector3 v = new Vector3(x, y, z);
			position += relativeTo == Space.Self ? TransformDirection(v) : v;
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if(d != Vector3.zero) rotation = Quaternion.LookRotation(d);
		}

		public bool IsChildOf(Transform ancestor) {
			for(Transform t = this; t != null; t = t.parent) if(t == ancestor) return true;
			return false;
		}

		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
