// Stand-in for the Unity engine's core (Unity 4 API names): objects, components, the scene and its
// hierarchy, prefabs, lifecycle messages, frames, Invoke and coroutines, scene loads. There is no
// renderer, physics or audio output. The static class Engine plays the engine's own part for the
// example and the tests: make prefabs, run frames, pause the app, release a button, click, reset.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject can be copied in this stub; any other Object throws
		/// InvalidCastException, while Unity also clones components and assets. Every declared
		/// field is copied, private ones too, whereas Unity copies only serialized fields.
		/// </summary>
		public static Object Instantiate(Object original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, map);
			foreach (var pair in map) {
				if (pair.Key is Behaviour from) ((Behaviour)pair.Value).isEnabled = from.isEnabled;
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(GameObject); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				}
			}
			copy.name = original.name + "(Clone)";
			Engine.Refresh(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map) {
			var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components.Skip(1)) {
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, map).transform.Attach(copy.transform);
			}
			return copy;
		}

		// References inside the copied hierarchy point at the copies; others stay as they were.
		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o) return map.TryGetValue(o, out Object c) ? c : o;
			if (value is Object[] a) {
				var n = (Object[])a.Clone();
				for (int i = 0; i < n.Length; i++) n[i] = (Object)Remap(a[i], map);
				return n;
			}
			return value;
		}

		/// <summary>
		/// Only GameObjects can be destroyed here, and the removal waits until the end of Frame;
		/// Unity's Destroy also accepts components.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.doomed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keep = true;
		}
	}

	public class ScriptableObject : Object {
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new();
		internal bool keep;
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Animation animation => GetComponent<Animation>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.scene.Add(this);
		}

		public static GameObject Find(string name) {
			// Only the exact object name is matched; Unity's GameObject.Find also accepts a
			// hierarchy path with slashes.
			return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Refresh(this);
			return c;
		}

		/// <summary>
		/// A message that no script receives is ignored silently here, unlike Unity, which logs an
		/// error by default.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				Engine.Call(b, methodName, value == null ? new object[0] : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => GetComponent<Animation>();
		public GUIText guiText => GetComponent<GUIText>();

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		internal bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; Engine.Refresh(gameObject); }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started;
		readonly List<(float at, string method)> invokes = new();
		internal readonly List<(IEnumerator routine, float at, int frame)> routines = new();

		public void Invoke(string methodName, float time) {
			invokes.Add((Time.time + time, methodName));
		}

		public void StartCoroutine(string methodName) {
			StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}

		// Runs to the first yield now, as the engine does; null waits a frame, WaitForSeconds game time.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), Engine.frame + 1));
			}
		}

		internal void Tick() {
			foreach (var due in invokes.Where(i => i.at <= Time.time).ToArray()) {
				invokes.Remove(due);
				Engine.Call(this, due.method);
			}
			foreach (var due in routines.Where(r => r.at <= Time.time && r.frame <= Engine.frame).ToArray()) {
				routines.Remove(due);
				StartCoroutine(due.routine);
			}
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set { Attach(value); Engine.Refresh(gameObject); }
		}

		// A child of a prefab is part of the prefab, out of the scene.
		internal void Attach(Transform value) {
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			if (value != null && !Engine.scene.Contains(value.gameObject)) Engine.Leave(gameObject);
		}

		public void Translate(Vector3 translation) {
			localPosition += rotation * translation;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Engine {
		public static readonly List<GameObject> scene = new();
		public static readonly List<string> log = new();
		internal static readonly List<GameObject> doomed = new();
		static List<Action> later = new();
		static List<object> released = new();
		static Vector3? click;
		internal static int frame;

		// An object kept out of the scene as a template: no lifecycle, not found by Find.
		public static GameObject Prefab(string name) {
			var g = new GameObject(name);
			Leave(g);
			return g;
		}

		public static void Run(float seconds) {
			for (float end = Time.time + seconds - 0.0001f; Time.time < end;) Frame();
		}

		public static void Frame() {
			Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			Time.time += Time.deltaTime;
			frame++;
			Input.up = released;
			released = new();
			GUI.click = click;
			click = null;
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.live && !b.started) {
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
				}
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.live && b.started) Call(b, "Update");
			List<Action> due = later;
			later = new();
			foreach (Action a in due) a();
			foreach (MonoBehaviour b in Behaviours()) b.Tick();
			foreach (MonoBehaviour b in Behaviours()) if (b.live) Call(b, "OnGUI");
			foreach (GameObject g in doomed.ToArray()) Remove(g);
			doomed.Clear();
		}

		public static void Pause(bool paused) {
			foreach (MonoBehaviour b in Behaviours()) if (b.live) Call(b, "OnApplicationPause", paused);
		}

		// A mouse button (int) or KeyCode released in the next frame.
		public static void Release(object buttonOrKey) {
			released.Add(buttonOrKey);
		}

		// A click at a point in GUI coordinates during the next frame's OnGUI.
		public static void Click(float x, float y) {
			click = new Vector3(x, y, 0f);
		}

		public static void Report(string line) {
			log.Add(line);
			Console.WriteLine(line);
		}

		public static void Reset() {
			scene.Clear();
			log.Clear();
			doomed.Clear();
			later.Clear();
			released.Clear();
			click = null;
			frame = 0;
			Time.time = Time.deltaTime = 0f;
			PlayerPrefs.prefs.Clear();
			Screen.width = 720;
			Screen.height = 1280;
			Application.targetFrameRate = -1;
			Application.loadedLevelName = null;
			Application.internetReachability = Application.Network();
			AudioListener.volume = 1f;
			AndroidNotificationManager.instance = new();
			AndroidInAppPurchaseManager.instance = new();
			AndroidInAppPurchaseManager.ActionProductPurchased = AndroidInAppPurchaseManager.ActionProductConsumed = null;
			AndroidInAppPurchaseManager.ActionBillingSetupFinished = AndroidInAppPurchaseManager.ActionRetrieveProducsFinished = null;
		}

		internal static void Later(Action action) {
			later.Add(action);
		}

		internal static void Load(string level) {
			Application.loadedLevelName = level;
			foreach (GameObject g in scene.ToArray()) {
				Transform root = g.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.keep) Remove(g);
			}
		}

		static void Remove(GameObject g) {
			Leave(g);
			Refresh(g);
		}

		internal static void Leave(GameObject g) {
			scene.Remove(g);
			foreach (Transform child in g.transform.children) Leave(child.gameObject);
		}

		static MonoBehaviour[] Behaviours() {
			return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		// Sends Awake, OnEnable and OnDisable where an object's or a component's state has changed.
		internal static void Refresh(GameObject g) {
			bool active = scene.Contains(g) && g.activeInHierarchy;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) {
				if (active && !b.awoken) {
					b.awoken = true;
					Call(b, "Awake");
				}
				if (!active) b.routines.Clear();
				if (b.live != (active && b.isEnabled)) {
					b.live = !b.live;
					Call(b, b.live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in g.transform.children.ToArray()) Refresh(child.gameObject);
		}

		// Messages are found by name whatever their visibility, as the engine does.
		internal static object Call(object target, string method, params object[] args) {
			MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			return m?.Invoke(target, args);
		}
	}
}
