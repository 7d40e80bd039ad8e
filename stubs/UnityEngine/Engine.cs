// Stand-in for the Unity engine's player loop (not rebuilt): lifecycle messages, coroutines, Invoke,
// Destroy, Instantiate and scene loading, driven frame by frame by the start (player/) and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The stand-in's own frame loop and scene registry. Scenes are built in code by builders
	/// registered under their names; loading one destroys every object not kept by DontDestroyOnLoad.
	/// </summary>
	public static class Engine {
		/// <summary>Seconds of game time that one frame advances at a time scale of 1.</summary>
		public const float Step = 0.02f;
		public static string SceneName { get; private set; }
		internal static double clock;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Timer> timers = new List<Timer>();
		static List<MonoBehaviour> building;
		static string sceneToLoad, asyncScene;
		static AsyncOperation asyncLoad;
		static int frame, asyncFrames;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public double until;
			public int frame;
		}

		class Timer {
			public MonoBehaviour owner;
			public Action action;
			public double due;
			public int frame;
		}

		public static void RegisterScene(string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>
		/// Runs a builder as a scene load does: Awake and OnEnable of the components it adds wait
		/// until it has set them all up.
		/// </summary>
		public static void Build(Action build) {
			bool outer = building == null;
			if (outer) {
				building = new List<MonoBehaviour>();
			}
			try {
				build();
			} finally {
				if (outer) {
					List<MonoBehaviour> added = building;
					building = null;
					foreach (MonoBehaviour b in added.Where(b => !b.destroyed && !b.awoken && b.gameObject.activeInHierarchy)) {
						Wake(b);
					}
				}
			}
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) {
				Frame();
			}
		}

		public static void Frame() {
			frame++;
			if (sceneToLoad != null) {
				string name = sceneToLoad;
				sceneToLoad = null;
				Load(name);
			}
			if (asyncLoad != null) {
				asyncLoad.progress = Math.Min(0.9f, ++asyncFrames * 0.05f);
				// Progress rises by 0.05 a frame, capped at 0.9. The scene is swapped in on the
				// nineteenth frame after the request, a fixed count, whereas in Unity it finishes
				// whenever the load is actually done.
				if (asyncFrames > 18) {
					AsyncOperation op = asyncLoad;
					asyncLoad = null;
					Load(asyncScene);
					op.progress = 1;
					op.isDone = true;
				}
			}
			// Each frame advances game time by exactly Step times Time.timeScale, for example 0.01
			// at a scale of 0.5. In Unity, deltaTime follows the real time the frame took.
			Time.deltaTime = Step * Time.timeScale;
			clock += Time.deltaTime;
			List<MonoBehaviour> all = Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all.Where(b => !b.started && Running(b))) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in all.Where(Running)) {
				Call(b, "Update");
			}
			foreach (Timer t in timers.ToList()) {
				if (t.frame < frame && clock >= t.due - 1e-6 && timers.Remove(t)) {
					t.action();
				}
			}
			foreach (Routine r in routines.ToList()) {
				if (!r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
				} else if (routines.Contains(r) && Ready(r)) {
					Advance(r);
				}
			}
			foreach (MonoBehaviour b in all.Where(Running)) {
				Call(b, "LateUpdate");
			}
		}

		/// <summary>Destroys every object, kept ones too, and clears time and pending work.</summary>
		public static void Reset() {
			foreach (GameObject go in Roots()) {
				DestroyNow(go);
			}
			objects.Clear();
			routines.Clear();
			timers.Clear();
			sceneToLoad = null;
			asyncLoad = null;
			SceneName = null;
			clock = 0;
			Time.timeScale = 1;
		}

		/// <summary>The objects at the top of the hierarchy, in the order they were made.</summary>
		public static List<GameObject> Roots() {
			return objects.Where(o => o.transform.parent == null).ToList();
		}

		internal static List<GameObject> Live() {
			return objects.ToList();
		}

		static bool Running(MonoBehaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void LoadScene(string name) {
			sceneToLoad = name;
		}

		internal static AsyncOperation LoadSceneAsync(string name) {
			asyncLoad = new AsyncOperation();
			asyncScene = name;
			asyncFrames = 0;
			return asyncLoad;
		}

		static void Load(string name) {
			// The current scene's objects are destroyed before the name is checked, so an
			// unregistered name leaves an empty scene. Unity instead logs an error and keeps the
			// current scene.
			foreach (GameObject go in Roots().Where(o => !o.keep)) {
				DestroyNow(go);
			}
			SceneName = name;
			if (scenes.TryGetValue(name, out Action build)) {
				Build(build);
			} else {
				Debug.Log("Scene '" + name + "' couldn't be loaded: no builder is registered under that name");
			}
		}

		internal static void Added(MonoBehaviour b) {
			if (building != null) {
				building.Add(b);
			} else if (b.gameObject.activeInHierarchy) {
				Wake(b);
			}
		}

		static void Wake(MonoBehaviour b) {
			b.awoken = true;
			Call(b, "Awake");
			Enable(b);
		}

		internal static void Enable(MonoBehaviour b) {
			if (!b.onEnabled && Running(b)) {
				b.onEnabled = true;
				Call(b, "OnEnable");
			}
		}

		internal static void Disable(MonoBehaviour b) {
			if (b.onEnabled) {
				b.onEnabled = false;
				Call(b, "OnDisable");
			}
		}

		static IEnumerable<GameObject> ActiveTree(GameObject go) {
			return new[] { go }.Concat(go.transform.children.ToList().Where(t => t.gameObject.activeSelf).SelectMany(t => ActiveTree(t.gameObject)));
		}

		/// <summary>Activation wakes or enables the behaviours below; deactivation disables them and stops their coroutines.</summary>
		internal static void ActiveChanged(GameObject go, bool nowActive) {
			foreach (MonoBehaviour b in ActiveTree(go).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
				if (!nowActive) {
					Disable(b);
					routines.RemoveAll(r => r.owner == b);
				} else if (b.awoken) {
					Enable(b);
				} else if (building == null) {
					Wake(b);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Advance(new Routine { owner = owner, body = body });
			return new Coroutine();
		}

		static bool Ready(Routine r) {
			if (r.frame >= frame) {
				return false;
			}
			if (r.wait is AsyncOperation op) {
				return op.isDone;
			}
			return !(r.wait is WaitForSeconds) || clock >= r.until - 1e-6;
		}

		static void Advance(Routine r) {
			try {
				if (r.body.MoveNext()) {
					r.wait = r.body.Current;
					r.frame = frame;
					if (r.wait is WaitForSeconds w) {
						r.until = clock + w.seconds;
					}
					if (!routines.Contains(r)) {
						routines.Add(r);
					}
					return;
				}
			} catch (Exception e) {
				Debug.LogException(e);
			}
			routines.Remove(r);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time) {
			timers.Add(new Timer { owner = owner, due = clock + time, frame = frame, action = () => Call(owner, method) });
		}

		internal static void Destroy(Object obj, float t) {
			if (t > 0) {
				timers.Add(new Timer { due = clock + t, frame = frame, action = () => DestroyNow(obj) });
			} else {
				// With no delay the object goes at once, with OnDisable called and its coroutines
				// and timers dropped. Unity's Destroy waits until the end of the current frame.
				DestroyNow(obj);
			}
		}

		static void DestroyNow(Object obj) {
			if (obj == null) {
				return;
			}
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToList()) {
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.components.ToList()) {
					DestroyNow(c);
				}
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			} else if (obj is Component c) {
				if (c is MonoBehaviour b) {
					Disable(b);
					routines.RemoveAll(r => r.owner == b);
					timers.RemoveAll(t => t.owner == b);
				}
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		/// <summary>Copies an object with its components and children; the copy is named "X(Clone)".</summary>
		internal static Object Instantiate(Object original) {
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = null;
			Build(() => copy = Clone(src, null));
			return original is Component c ? copy.components[src.components.IndexOf(c)] : copy;
		}

		static GameObject Clone(GameObject src, Transform parent) {
			GameObject go = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
			go.tag = src.tag;
			go.SetActive(src.activeSelf);
			if (parent == null) {
				go.transform.position = src.transform.position;
				go.transform.rotation = src.transform.rotation;
			} else {
				go.transform.parent = parent;
				go.transform.localPosition = src.transform.localPosition;
				go.transform.localRotation = src.transform.localRotation;
			}
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Where(c => !(c is Transform))) {
				Component k = (Component)c.Copy();
				if (k is MonoBehaviour b) {
					b.awoken = b.started = b.onEnabled = false;
				}
				go.Attach(k);
			}
			foreach (Transform child in src.transform.children.ToList()) {
				Clone(child.gameObject, go.transform);
			}
			return go;
		}

		internal static void Call(MonoBehaviour b, string name) {
			Send(b, name, new object[0]);
		}

		internal static void Call(MonoBehaviour b, string name, object value) {
			Send(b, name, new[] { value });
		}

		/// <summary>
		/// Calls a message by name, public or private, as Unity does. A method with no parameter is
		/// called without the value; one whose parameter does not take the value's type is not
		/// called and the failure is logged; an exception is logged and the frame goes on.
		/// </summary>
		static void Send(MonoBehaviour b, string name, object[] args) {
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo[] found)) {
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = b.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType) {
					list.AddRange(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == name));
				}
				methods[(b.GetType(), name)] = found = list.ToArray();
			}
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == args.Length && (args.Length == 0 || Accepts(m.GetParameters()[0].ParameterType, args[0])))
				?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) {
				if (found.Length > 0) {
					Debug.Log("Failed to call function " + name + " of class " + b.GetType().Name + ": its parameter does not take the value");
				}
				return;
			}
			object[] values = method.GetParameters().Length == 0 ? new object[0] : args;
			try {
				method.Invoke(b, values);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}

		static bool Accepts(Type type, object value) {
			return value == null ? !type.IsValueType : type.IsInstanceOfType(value);
		}
	}
}
