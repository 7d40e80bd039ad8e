// Stand-in for the Unity engine (not rebuilt): the object model that the game's scripts use,
// GameObject, Component, Transform and MonoBehaviour, with Unity's null rules for destroyed objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Compares references only, so a destroyed object is not Equal to null here even though ==
		/// says it is; Unity's Equals applies the same destroyed-object rule as ==.
		/// </summary>
		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Gives the bare name here; Unity's ToString adds the type in brackets after the name.
		/// </summary>
		public override string ToString() {
			return name;
		}

		internal Object Copy() {
			return (Object)MemberwiseClone();
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Engine.Instantiate(original);
		}

		public static void Destroy(Object obj, float t = 0) {
			Engine.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target) {
			// Marks the object even when it has a parent; Unity keeps only root objects, or
			// components on them, and warns otherwise.
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return Engine.Live().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) {
				Engine.ActiveChanged(this, !was);
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) {
				Engine.Added(b);
			}
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name) {
			return Engine.Live().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public void SendMessage(string methodName) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
				Engine.Call(b, methodName);
			}
		}

		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
				Engine.Call(b, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			return gameObject.GetComponents<T>();
		}
	}

	public class Behaviour : Component {
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) {
					return;
				}
				_enabled = value;
				if (this is MonoBehaviour b && b.awoken) {
					if (value) {
						Engine.Enable(b);
					} else {
						Engine.Disable(b);
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, onEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time) {
			Engine.Invoke(this, methodName, time);
		}
	}

	public class Transform : Component {
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation, as Unity does.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// The parent's scale is left out of world position here, so a child of a scaled parent
			// sits elsewhere than in Unity, which also multiplies the local position by the
			// parent's scale.
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 dir = worldPosition - position;
			if (dir.magnitude > 0) {
				rotation = Quaternion.LookRotation(dir);
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}
