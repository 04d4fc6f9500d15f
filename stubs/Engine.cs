// Stand-in for the Unity engine's object model and player loop: objects and components, messages found
// by name, prefabs and Instantiate, coroutines, InvokeRepeating, destroys and scene loading.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only GameObjects are destroyed in this stub; a component passed here stays, unlike
		/// Unity, which removes it.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject) Engine.destroys.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}

		public static T FindObjectOfType<T>() where T : Component {
			foreach (GameObject g in Engine.Active()) {
				T c = g.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		// Copies the original with its children and components into the scene; public fields are copied,
		// and every reference into the original is pointed at its copy.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// Only public fields are copied in this stub, while Unity also copies private fields
			// marked SerializeField.
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original as GameObject ?? ((Component)(Object)original).gameObject, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Transform || pair.Key is GameObject) continue;
				foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.active) Engine.Wake(copy, false);
			return (T)map[original];
		}

		static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			GameObject c = new GameObject(g.name) { tag = g.tag, layer = g.layer, active = g.active };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			foreach (Component k in g.components) map[k] = c.AddComponent(k.GetType());
			foreach (Transform t in g.transform) Clone(t.gameObject, c.transform, map);
			return c;
		}

		static object Map(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (o != null && map.ContainsKey(o)) return map[o];
			Object[] list = value as Object[];
			if (list == null) return value;
			list = (Object[])list.Clone();
			for (int i = 0; i < list.Length; i++) list[i] = (Object)Map(list[i], map);
			return list;
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal bool active = true, keep, scene = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return scene && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating sends no OnDisable in this stub, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy && !Engine.loading) Engine.Wake(this, true);
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) if (c is T) return c as T;
			return null;
		}

		public T[] GetComponents<T>() where T : class {
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(System.Type type) {
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Any tag string is accepted in this stub, while Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.Active().FindAll(g => g.tag == tag).ToArray();
		}

		internal void Send(string message, object arg = null) {
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, message, arg);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Routine r = new Engine.Routine { owner = this, it = routine };
			Engine.routines.Add(r);
			Engine.Advance(r);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.repeats.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) {
			Engine.repeats.RemoveAll(r => r.owner == this && r.method == methodName);
		}

		public bool IsInvoking(string methodName) {
			return Engine.repeats.Exists(r => r.owner == this && r.method == methodName);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame {
	}

	// The player loop. The host registers the scenes, loads the first and calls Step once a frame.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> sceneNames = new List<string>();
		static List<System.Action> builders = new List<System.Action>();
		public static bool quit;
		internal static bool loading;
		internal static int frame, pendingLoad = -1;
		internal static List<GameObject> destroys = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Repeat> repeats = new List<Repeat>();
		static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public int frame; public double until; }
		internal class Repeat { public MonoBehaviour owner; public string method; public double next; public float rate; }

		// A new run: every object but those kept by DontDestroyOnLoad goes, with the scenes and the input.
		public static void Reset() {
			Unload();
			sceneNames.Clear();
			builders.Clear();
			quit = false;
			pendingLoad = -1;
			Time.timeScale = 1;
		}

		static void Unload() {
			foreach (GameObject g in objects.ToArray()) if (!g.keep && g.transform.parent == null) Remove(g);
		}

		public static void AddScene(string name, System.Action build) {
			sceneNames.Add(name);
			builders.Add(build);
		}

		internal static List<GameObject> Active() {
			return objects.FindAll(g => g.activeInHierarchy);
		}

		// Takes an object and its children out of the scene, as Destroy does, or to keep it as a prefab.
		public static void Remove(GameObject g) {
			// Removed components get no OnDisable or OnDestroy here, though Unity sends them when
			// it destroys an object or unloads a scene.
			objects.Remove(g);
			g.scene = false;
			foreach (Transform t in g.transform) Remove(t.gameObject);
		}

		internal static void Call(MonoBehaviour mb, string name, object arg = null) {
			(System.Type, string) key = (mb.GetType(), name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
		}

		// Awake then OnEnable the first time an object is active; OnEnable alone on a later activation.
		internal static void Wake(GameObject g, bool again) {
			foreach (Component c in g.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (!mb.awake) {
					mb.awake = true;
					Call(mb, "Awake");
					Call(mb, "OnEnable");
				} else if (again) Call(mb, "OnEnable");
			}
			foreach (Transform t in g.transform.children.ToArray()) if (t.gameObject.active) Wake(t.gameObject, again);
		}

		static void StartPending() {
			foreach (GameObject g in Active())
				foreach (Component c in g.components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awake && !mb.started) {
						mb.started = true;
						Call(mb, "Start");
					}
				}
		}

		internal static void Advance(Routine r) {
			if (!r.it.MoveNext()) {
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			WaitForSeconds w = r.it.Current as WaitForSeconds;
			r.until = w == null ? 0 : Time.now + w.seconds;
		}

		static void RunRoutines(bool endOfFrame) {
			foreach (Routine r in routines.ToArray()) {
				// Coroutines of a deactivated object keep running in this stub, since only removal
				// from the scene stops them. Unity stops them when the object is deactivated.
				if (!r.owner.gameObject.scene) routines.Remove(r);
				else if ((r.it.Current is WaitForEndOfFrame) != endOfFrame) continue;
				else if (endOfFrame || (r.it.Current is WaitForSeconds ? Time.now >= r.until - 1e-6 : r.frame < frame)) Advance(r);
			}
		}

		public static void Step() {
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.now += Time.deltaTime;
			Physics.Simulate();
			StartPending();
			// Only Update is sent: this stub calls no FixedUpdate or LateUpdate, which Unity calls
			// each physics step and each frame.
			foreach (GameObject g in Active())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && g.activeInHierarchy) Call((MonoBehaviour)c, "Update");
			RunRoutines(false);
			foreach (Repeat r in repeats.ToArray()) {
				if (!r.owner.gameObject.scene) repeats.Remove(r);
				else if (Time.now >= r.next - 1e-6 && repeats.Contains(r)) {
					r.next += r.rate;
					Call(r.owner, r.method);
				}
			}
			RunRoutines(true);
			foreach (GameObject g in destroys) Remove(g);
			destroys.Clear();
			if (pendingLoad >= 0) Load();
		}

		static void Load() {
			int index = pendingLoad;
			pendingLoad = -1;
			Unload();
			Application.loadedLevel = index;
			loading = true;
			builders[index]();
			loading = false;
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null && g.active) Wake(g, false);
			StartPending();
		}
	}
}
