// Stand-in for the Unity player loop: scenes registered by the host and built in code, the frame and its
// message order, coroutines, InvokeRepeating, delayed Destroy, the finger and keys, and the console log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		static readonly HashSet<GameObject> held = new HashSet<GameObject>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Routine> repeats = new List<Routine>();
		static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		static bool building;
		static object pendingLoad;
		public static int frameCount;
		public static bool quitting;

		/// <summary>The finger, in GUI coordinates (top-left origin); a tap also clicks the Button under it.</summary>
		public static Vector2? finger, click;
		internal static TouchPhase phase;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public string method;
			public float wait, rate;
			public int frame;
		}

		// ---- the console ----
		public static TextWriter Out = Console.Out;
		static string lastLine;
		static int repeated;

		/// <summary>Writes a line; the same line again at once is counted, as Unity's collapsed console does.</summary>
		public static void Log(object message, bool collapse = true)
		{
			string line = message?.ToString() ?? "Null";
			if (collapse && line == lastLine) { repeated++; return; }
			Flush();
			lastLine = collapse ? line : null;
			Out.WriteLine(line);
		}

		public static void Flush()
		{
			if (repeated > 0) Out.WriteLine($"  (and {repeated} more times)");
			repeated = 0;
		}

		// ---- scenes ----
		public static void AddScene(int index, string name, Action build) => scenes[index] = (name, build);
		public static void Load(object sceneIndexOrName) => pendingLoad = sceneIndexOrName;
		public static bool HasScene(string name) => scenes.Values.Any(s => s.name == name);

		/// <summary>Keeps an object and its children out of the scene, as a prefab asset is: it gets no messages.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { scene.Remove(g); held.Add(g); }
			return go;
		}

		static void LoadNow()
		{
			var (name, build) = pendingLoad is int i ? scenes[i] : scenes.Values.First(s => s.name == (string)pendingLoad);
			pendingLoad = null;
			foreach (GameObject g in scene.ToList()) Kill(g);
			scene.Clear();
			held.Clear();
			routines.Clear();
			repeats.Clear();
			destroys.Clear();
			UnityEngine.Physics.contacts.Clear();
			building = true;
			build();
			building = false;
			foreach (GameObject g in scene.ToList()) Wake(g);
			Log($"scene {name}", false);
		}

		// ---- the frame ----
		public static void Frame()
		{
			if (pendingLoad != null) LoadNow();
			// Every frame lasts exactly timeScale/60 seconds here, 1/60 at scale 1 and 0 when
			// paused, unlike Unity, whose deltaTime is measured from real frame time.
			Time.deltaTime = Time.timeScale / 60f;
			StartPass();
			UnityEngine.Physics.Step();
			Broadcast("Update");
			RunRoutines();
			List<Animator> animators = Live<Animator>();
			foreach (Animator a in animators)
			{
				a.stateTime += Time.deltaTime;
				a.runtimeAnimatorController?.Evaluate(a);
			}
			foreach (Animator a in animators) Message(a.gameObject, "OnAnimatorIK", null, false);
			Broadcast("LateUpdate");
			GUI.calls.Clear();
			// OnGUI runs once per frame here, unlike Unity, which calls it several times a frame,
			// once for each GUI event such as layout and repaint.
			foreach (Behaviour b in Behaviours())
			{
				GUI.matrix = Matrix4x4.identity;
				Call(b, "OnGUI");
			}
			for (int i = destroys.Count - 1; i >= 0; i--)
			{
				float left = destroys[i].time - Time.deltaTime;
				if (left > 1e-4f) destroys[i] = (destroys[i].obj, left);
				else { Kill(destroys[i].obj); destroys.RemoveAt(i); }
			}
			if (phase == TouchPhase.Ended) finger = null;
			phase = TouchPhase.Stationary;
			click = null;
			keysDown.Clear();
			frameCount++;
			if (pendingLoad != null) LoadNow();
		}

		public static void Press(Vector2 at) { finger = at; phase = TouchPhase.Began; }
		public static void Release() { if (finger != null) phase = TouchPhase.Ended; }
		public static void Key(KeyCode key) => keysDown.Add(key);

		static IEnumerable<GameObject> Tree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

		/// <summary>Behaviours that are awake, started and on active objects, in scene order.</summary>
		static List<MonoBehaviour> Behaviours() => Live<MonoBehaviour>().Where(b => b.started && b.enabled).ToList();

		/// <summary>The components of a type on active objects of the scene.</summary>
		public static List<T> Live<T>() where T : Component => All<T>().Where(c => c.gameObject.activeInHierarchy).ToList();
		public static IEnumerable<T> All<T>() where T : Component => scene.SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed);

		static void Broadcast(string message)
		{
			foreach (Behaviour b in Behaviours())
				if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, message);
		}

		static void StartPass()
		{
			for (List<Behaviour> due; (due = Live<Behaviour>().Where(b => b.awoken && !b.started && b.enabled).ToList()).Count > 0;)
				foreach (Behaviour b in due)
				{
					b.started = true;
					Call(b, "Start");
				}
		}

		internal static void Awake(Behaviour b)
		{
			if (building || b.awoken || held.Contains(b.gameObject)) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		/// <summary>Awakes the behaviours of a new or newly active object and its active children.</summary>
		internal static void Wake(GameObject go)
		{
			foreach (GameObject g in Tree(go).Where(g => g.activeInHierarchy))
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) Awake(b);
		}

		// ---- messages ----
		public static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		static bool Call(Behaviour b, string name, object value = null, bool hasValue = false)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { hasValue ? Convert(value, ps[0].ParameterType) : null };
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		static object Convert(object value, Type type) =>
			value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);

		static void Report(Exception e) => Log($"{e.GetType().Name}: {e.Message}\n{e.StackTrace?.Split('\n')[0]}", false);

		/// <summary>SendMessage and the physics messages: every behaviour of an active object that has the method.</summary>
		internal static bool Message(GameObject go, string name, object value, bool hasValue)
		{
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (Behaviour b in go.components.OfType<MonoBehaviour>().ToList())
				received |= Call(b, name, value, hasValue);
			return received;
		}

		// ---- coroutines and InvokeRepeating (scaled time) ----
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it, frame = frameCount };
			if (Advance(r)) routines.Add(r);
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate) =>
			repeats.Add(new Routine { owner = owner, method = method, wait = time, rate = rate, frame = frameCount });

		static bool Advance(Routine r)
		{
			try
			{
				if (!r.it.MoveNext()) return false;
			}
			catch (Exception e) { Report(e); return false; }
			// Any yielded value other than WaitForSeconds, a nested IEnumerator included, waits
			// just one frame here, unlike Unity, which runs a yielded IEnumerator as a nested
			// coroutine and waits for it to end.
			r.wait = r.it.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}

		static bool Due(Routine r)
		{
			// A routine whose object is inactive only pauses here and goes on once the object is
			// active again, unlike Unity, which stops an object's coroutines when it is
			// deactivated.
			if (!r.owner.gameObject.activeInHierarchy || r.frame == frameCount) return false;
			r.wait -= Time.deltaTime;
			return r.wait <= 1e-4f;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToList())
				if (!Object.Alive(r.owner)) routines.Remove(r);
				else if (Due(r) && !Advance(r)) routines.Remove(r);
			foreach (Routine r in repeats.ToList())
				if (!Object.Alive(r.owner)) repeats.Remove(r);
				else if (Due(r))
				{
					r.wait += r.rate;
					Call(r.owner, r.method);
				}
		}

		// ---- Instantiate and Destroy ----
		internal static void DestroyLater(Object obj, float time)
		{
			if (Object.Alive(obj)) destroys.Add((obj, time));
		}

		/// <summary>
		/// Objects and components are removed without any OnDisable or OnDestroy message, unlike
		/// Unity, which sends both to the scripts it destroys.
		/// </summary>
		static void Kill(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			go.transform.parent?.children.Remove(go.transform);
			foreach (GameObject g in Tree(go).ToList())
			{
				g.destroyed = true;
				g.components.ForEach(x => x.destroyed = true);
				scene.Remove(g);
			}
		}

		/// <summary>
		/// Copies a whole hierarchy with its components; references to objects inside the original's hierarchy,
		/// also in arrays, point to the copy's counterparts, as Unity's Instantiate does.
		/// </summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copies = new List<Component>();
			GameObject Copy(GameObject src, Transform parent)
			{
				var dst = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag, activeSelf = src.activeSelf };
				map[src] = dst;
				map[src.transform] = dst.transform;
				dst.transform.localPosition = src.transform.localPosition;
				dst.transform.localRotation = src.transform.localRotation;
				if (parent != null)
				{
					dst.transform.parent = parent;
					dst.transform.localPosition = src.transform.localPosition;
					dst.transform.localRotation = src.transform.localRotation;
				}
				foreach (Component c in src.components.Where(c => !(c is Transform)))
				{
					// MemberwiseClone copies every field, private and non-serialized ones too,
					// unlike Unity's Instantiate, which copies only serialized fields.
					Component copy = c.Copy();
					copy.gameObject = dst;
					if (copy is Behaviour b) b.awoken = b.started = false;
					dst.components.Add(copy);
					copies.Add(copy);
					map[c] = copy;
				}
				foreach (Transform child in src.transform.children) Copy(child.gameObject, dst.transform);
				return dst;
			}
			GameObject root = Copy(original, null);
			foreach (Component c in copies)
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
						else if (v is Object[] arr)
						{
							var copy = (Object[])arr.Clone();
							for (int i = 0; i < copy.Length; i++)
								if (copy[i] is Object e && map.TryGetValue(e, out Object m)) copy[i] = m;
							f.SetValue(c, copy);
						}
					}
			return root;
		}
	}
}
