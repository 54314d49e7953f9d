// Stand-in for the Unity engine, not Unity itself: the objects, components and frame loop that the
// scripts in src/ rely on, driven by a host program through Engine (scenes, resources, frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }

		public static void Destroy(Object o) { Destroy(o, 0); }

		public static void Destroy(Object o, float delay) { Engine.Destroy(o, delay); }

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool inScene;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Register(this);
		}

		/// <summary>Reads as active in the hierarchy; sets this object's own flag.</summary>
		public bool active { get { return activeInHierarchy; } set { Engine.SetActive(this, value, false); } }

		internal bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActiveRecursively(bool state) { Engine.SetActive(this, state, true); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, false, null); }

		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, true, value); }

		/// <summary>
		/// Matches the whole name only, so a path such as "Parent/Child" finds nothing here, unlike
		/// Unity's Find, which accepts a hierarchy path.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }

		/// <summary>
		/// Any tag, defined or not, gives the matching objects or an empty array here, while Unity
		/// throws for a tag that is not defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>The first active one on this object or below it.</summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			return Engine.Subtree(gameObject).Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		/// <summary>Copy of an engine component for Instantiate; the copy's gameObject is set after.</summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && b.awoken && gameObject.activeInHierarchy) Engine.Call(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, -1).Invoke(this, null)); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.Method(GetType(), methodName, 1);
			return StartCoroutine((IEnumerator)m.Invoke(this, new[] { Engine.Convert(value, m) }));
		}

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale, v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-6f) rotation = Quaternion.LookRotation(d, worldUp);
		}

		/// <summary>Moves along this transform's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }

		internal void Attach(Transform newParent)
		{
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}
	}

	public sealed class Coroutine
	{
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the stand-in: scenes and resources it registers, the frames it runs, what it reads back.</summary>
	public static class Engine
	{
		/// <summary>
		/// Every frame advances the same fixed game time, where Unity's deltaTime is the measured
		/// length of each frame.
		/// </summary>
		public const float FrameTime = 0.02f;
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> resourceBuilders = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static HashSet<Tuple<Collider, Collider>> overlaps = new HashSet<Tuple<Collider, Collider>>();
		static bool building;
		static int loadingAsset;
		static string pendingLevel;

		/// <summary>Lines logged, URLs opened and errors since the host last cleared it.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>What the last OnGUI pass drew.</summary>
		public static readonly List<KeyValuePair<Rect, Texture>> Drawn = new List<KeyValuePair<Rect, Texture>>();
		public static bool QuitRequested { get; internal set; }

		class Routine
		{
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait;
			public float until;
			public int frame;
			public Coroutine handle = new Coroutine();
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		/// <summary>Forgets every scene, resource, object and preference, for a new run.</summary>
		public static void Reset()
		{
			foreach (GameObject g in scene.ToList()) Dispose(g, true);
			scene.Clear(); sceneOrder.Clear(); sceneBuilders.Clear(); resourceBuilders.Clear(); resources.Clear();
			routines.Clear(); invokes.Clear(); destroys.Clear(); overlaps.Clear(); Log.Clear(); Drawn.Clear();
			pendingLevel = null; QuitRequested = false;
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
			Application.loadedLevelName = null; Application.loadedLevel = -1;
		}

		/// <summary>Scenes in build order: the first added is level 0.</summary>
		public static void AddScene(string name, Action build) { sceneOrder.Add(name); sceneBuilders[name] = build; }

		public static void AddResource(string path, Func<Object> build) { resourceBuilders[path] = build; }

		internal static Object LoadResource(string path)
		{
			Object o;
			if (resources.TryGetValue(path, out o)) return o;
			Func<Object> build;
			if (!resourceBuilders.TryGetValue(path, out build)) return null;
			loadingAsset++;
			try { o = build(); }
			finally { loadingAsset--; }
			if (o != null) o.name = path.Substring(path.LastIndexOf('/') + 1);
			return resources[path] = o;
		}

		internal static void Register(GameObject g)
		{
			if (loadingAsset > 0) return;
			g.inScene = true;
			scene.Add(g);
		}

		internal static IEnumerable<GameObject> Live() { return scene.Where(g => !g.destroyed && g.activeInHierarchy); }

		/// <summary>Every object of the scene, active or not, in the order made.</summary>
		public static IEnumerable<GameObject> Objects { get { return scene.Where(g => !g.destroyed); } }

		internal static IEnumerable<GameObject> Subtree(GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children.ToList())
				foreach (GameObject d in Subtree(c.gameObject)) yield return d;
		}

		/// <summary>Loads a scene at once, as at the start of the game.</summary>
		public static void LoadLevel(string name)
		{
			Action build;
			if (name == null || !sceneBuilders.TryGetValue(name, out build)) { Log.Add("Error: level '" + name + "' is not in the build"); return; }
			foreach (GameObject g in scene.ToList()) if (g.transform.parent == null) Dispose(g, true);
			scene.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); overlaps.Clear();
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject g in scene.ToList()) if (g.activeInHierarchy) Wake(g);
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		internal static string LevelName(int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : null; }

		static void Wake(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed) continue;
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (b.enabled && g.activeInHierarchy) Call(b, "OnEnable");
			}
		}

		internal static Component AddComponent(GameObject g, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = g;
			g.components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && g.inScene && !building && g.activeInHierarchy)
			{
				b.awoken = true;
				Call(b, "Awake");
				if (b.enabled) Call(b, "OnEnable");
			}
			return c;
		}

		internal static void SetActive(GameObject g, bool state, bool recursive)
		{
			List<GameObject> tree = Subtree(g).ToList();
			List<bool> before = tree.Select(o => o.activeInHierarchy).ToList();
			if (recursive) foreach (GameObject o in tree) o.activeSelf = state;
			else g.activeSelf = state;
			if (!g.inScene || building) return;
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject o = tree[i];
				if (before[i] == o.activeInHierarchy) continue;
				if (o.activeInHierarchy) Wake(o);
				else
					foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>())
					{
						StopRoutines(b);
						if (b.awoken && b.enabled) Call(b, "OnDisable");
					}
			}
		}

		static void StopRoutines(MonoBehaviour b)
		{
			foreach (Routine r in routines) if (r.owner == (object)b) r.handle.done = true;
		}

		internal static MethodInfo Method(Type type, string name, int arguments)
		{
			string key = type.FullName + "." + name + "/" + arguments;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && (arguments < 0 || x.GetParameters().Length <= arguments))
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[key] = m;
		}

		internal static object Convert(object value, MethodInfo m)
		{
			Type p = m.GetParameters()[0].ParameterType;
			return value is IConvertible && p.IsPrimitive && value.GetType() != p ? System.Convert.ChangeType(value, p) : value;
		}

		/// <summary>Calls a script's method if it has one, as Unity calls its messages; an exception is logged.</summary>
		internal static bool Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return false;
			try
			{
				object[] values = m.GetParameters().Length == 0 ? null : new[] { Convert(args[0], m) };
				IEnumerator routine = m.Invoke(b, values) as IEnumerator;
				if (routine != null) StartRoutine(b, routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (Exception e) { LogException(e); }
			return true;
		}

		internal static void LogException(Exception e) { Log.Add(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }

		internal static void SendMessage(GameObject g, string name, bool hasValue, object value)
		{
			if (!g.activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				received |= hasValue ? Call(b, name, value) : Call(b, name);
			if (!received) Log.Add("Error: SendMessage " + name + " has no receiver on " + g.name);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); break; }
				if (!moved) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				r.wait = y;
				if (y is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)y).seconds;
				r.frame = Time.frameCount + 1;
				return;
			}
			r.handle.done = true;
		}

		static bool Ready(Routine r)
		{
			if (r.wait is Coroutine) return ((Coroutine)r.wait).done;
			if (r.wait is WaitForSeconds) return Time.time >= r.until;
			return Time.frameCount >= r.frame;
		}

		internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = b, method = name, at = Time.time + time, repeat = repeat });
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			// An original that is neither a GameObject nor a Component, such as a material or a
			// clip, comes back as the same object here, whereas Unity returns a new copy of the
			// asset.
			if (source == null) return original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<object, object> pair in map.ToList())
				if (pair.Key is MonoBehaviour) CopyFields(pair.Key, pair.Value, map);
			foreach (GameObject g in Subtree(copy).ToList()) if (g.activeInHierarchy) Wake(g);
			return (Object)map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			if (!g.inScene) { g.inScene = true; scene.Add(g); }
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.Attach(parent);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component n = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : c.Copy();
				n.gameObject = g;
				if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Copies what Unity serializes: public fields, references into the copied hierarchy pointed at the copies.</summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// Only public fields are copied, so a private field marked SerializeField keeps its
			// initializer value in the copy, while Unity copies it too.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			// An instance of a class that is not serializable is shared by reference between the
			// original and the copy here, while Unity does not serialize such a field and leaves
			// the copy's own default value.
			if (!v.GetType().IsSerializable) return v;
			object copy = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, copy, map);
			return copy;
		}

		internal static void Destroy(Object o, float delay)
		{
			if (o == null) return;
			destroys.Add(new KeyValuePair<Object, float>(o, delay > 0 ? Time.time + delay : float.MinValue));
		}

		static void Dispose(Object o, bool notify)
		{
			if (o == null) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				// Destroying a Transform here destroys its whole GameObject, while Unity refuses
				// to destroy a Transform and logs an error instead.
				if (c is Transform) { Dispose(c.gameObject, notify); return; }
				if (c is MonoBehaviour) End((MonoBehaviour)c, notify);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> tree = Subtree(g).ToList();
			foreach (GameObject d in tree)
				foreach (MonoBehaviour b in d.components.OfType<MonoBehaviour>().ToList()) End(b, notify);
			foreach (GameObject d in tree)
			{
				d.destroyed = true;
				foreach (Component c in d.components) c.destroyed = true;
				scene.Remove(d);
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		static void End(MonoBehaviour b, bool notify)
		{
			StopRoutines(b);
			invokes.RemoveAll(i => i.owner == (object)b);
			if (!notify || !b.awoken) return;
			if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
			Call(b, "OnDestroy");
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string message, bool startedOnly)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy && (b.started || !startedOnly)) Call(b, message);
		}

		/// <summary>Runs one frame of FrameTime game seconds times Time.timeScale, then clears the one-frame input.</summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			// Triggers are checked once per frame whatever the timeScale, whereas Unity runs
			// physics on its fixed timestep, which may happen zero, one or several times in a
			// frame.
			Triggers();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabled && !b.destroyed) { b.started = true; Call(b, "Start"); }
			Each("Update", true);
			foreach (Routine r in routines.ToList())
			{
				if (r.handle.done) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) r.handle.done = true;
				else if (Ready(r)) Step(r);
			}
			routines.RemoveAll(r => r.handle.done);
			foreach (Invocation i in invokes.ToList())
			{
				if (Time.time < i.at || !invokes.Contains(i)) continue;
				if (i.repeat < 0) invokes.Remove(i);
				else i.at += i.repeat;
				Call(i.owner, i.method);
			}
			Each("LateUpdate", true);
			Drawn.Clear();
			Each("OnGUI", true);
			foreach (KeyValuePair<Object, float> d in destroys.ToList())
				if (Time.time >= d.Value) { destroys.Remove(d); Dispose(d.Key, true); }
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>OnTriggerEnter to both objects when two colliders, one a trigger, begin to overlap.</summary>
		static void Triggers()
		{
			// Only the first Collider of each object takes part, and none if that one is disabled,
			// whereas Unity tests every collider on an object.
			List<Collider> all = Live().Select(g => g.collider).Where(c => c != null && c.enabled).ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			List<Tuple<Collider, Collider>> entered = new List<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// An overlap of two boxes with at least one trigger is enough here, while
					// Unity also needs a Rigidbody on one of the two objects and sends
					// OnTriggerStay and OnTriggerExit, which this stub never does.
					if (!a.isTrigger && !b.isTrigger || !a.bounds.Intersects(b.bounds)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (!overlaps.Contains(pair)) entered.Add(pair);
				}
			overlaps = now;
			foreach (Tuple<Collider, Collider> p in entered)
			{
				if (p.Item1.destroyed || p.Item2.destroyed) continue;
				foreach (MonoBehaviour b in p.Item1.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter", p.Item2);
				if (p.Item1.destroyed || p.Item2.destroyed) continue;
				foreach (MonoBehaviour b in p.Item2.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter", p.Item1);
			}
		}

		internal static IEnumerable<T> Components<T>() where T : Component
		{
			return Live().SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed);
		}
	}
}
