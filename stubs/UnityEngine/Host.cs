// The host side of the engine stand-in, which player/ and the tests drive: scenes registered and
// loaded, frames run, the pointer and keys fed, the GUI calls and the live objects read back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<string> log = new List<string>();
		internal static string nextScene;
		internal static bool echo = true;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string firstScene;
		static int building;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>The lines logged since the start, and the GUI calls of the last frame.</summary>
		public static IReadOnlyList<string> Log { get { return log; } }
		public static IReadOnlyList<string> Drawn { get { return GUI.drawn; } }
		/// <summary>Whether the log goes to standard output too.</summary>
		public static bool Echo { set { echo = value; } }
		/// <summary>The file PlayerPrefs keeps its values in.</summary>
		public static string PrefsFile { set { PlayerPrefs.file = value; PlayerPrefs.Reload(); } }

		/// <summary>The first scene registered is the one loaded at start.</summary>
		public static void Register(string scene, Action build)
		{
			if (scenes.Count == 0) firstScene = scene;
			scenes[scene] = build;
		}

		/// <summary>Ends whatever ran before and loads the first scene: time, random numbers and input start afresh.</summary>
		public static void Start()
		{
			foreach (GameObject g in objects.ToList()) Remove(g);
			doomed.Clear();
			log.Clear();
			GUI.drawn.Clear();
			Resources.loaded.Clear();
			PlayerPrefs.Reload();
			touching.Clear();
			Input.touching = false;
			Input.keys.Clear();
			Time.time = 0;
			Random.generator = new System.Random(1);
			Load(firstScene);
		}

		/// <summary>A template: it and its children do not run; its clones do.</summary>
		public static GameObject Template(GameObject go)
		{
			go.template = true;
			return go;
		}

		/// <summary>The objects whose scripts run: active, not destroyed, not templates.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g.live); } }

		public static void Press(float x, float y) { Point(x, y, TouchPhase.Began); }
		public static void Move(float x, float y) { Point(x, y, TouchPhase.Moved); }
		public static void Release(float x, float y) { Point(x, y, TouchPhase.Ended); }
		/// <summary>The pointer at a screen point with y from the top, for the next frame.</summary>
		static void Point(float x, float y, TouchPhase phase)
		{
			Input.touching = true;
			Input.phase = phase;
			Input.pointer = new Vector2(x, Screen.height - y);
		}
		public static void Key(KeyCode key) { Input.keys.Add(key); }

		/// <summary>
		/// One frame: Start, FixedUpdate and physics, trigger messages, Update, animations and sounds,
		/// OnGUI; then what was destroyed goes, and a scene asked for is loaded.
		/// </summary>
		public static void Frame()
		{
			GUI.drawn.Clear();
			float dt = Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour>().ToList())
				if (!b.started && b.live) { b.started = true; Call(b, "Start"); }
			Each<MonoBehaviour>(b => Call(b, "FixedUpdate"));
			Each<Rigidbody>(r => r.Step(dt));
			Triggers();
			Each<MonoBehaviour>(b => Call(b, "Update"));
			Each<Animation>(a => a.Step(dt));
			Each<AudioSource>(a => a.Step(dt));
			Each<ParticleSystem>(p => p.Step(dt));
			Each<MonoBehaviour>(b => Call(b, "OnGUI"));
			if (Input.phase == TouchPhase.Ended) Input.touching = false;
			else Input.phase = TouchPhase.Stationary;
			Input.keys.Clear();
			foreach (Object o in doomed.ToList())
				if (o is GameObject g) Remove(g);
				else if (o is Component c && !c.destroyed) { Toggle(new[] { c }, () => c.destroyed = true); c.gameObject.components.Remove(c); }
			doomed.Clear();
			if (nextScene != null) Load(nextScene);
			Time.time += dt;
		}

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			return objects.Where(g => g.live).SelectMany(g => g.components.OfType<T>()).Where(c => c.live);
		}
		static void Each<T>(Action<T> act) where T : Component
		{
			foreach (T c in Live<T>().ToList())
				if (c.live && (!(c is MonoBehaviour b) || b.started)) act(c);
		}

		/// <summary>OnTriggerEnter to both objects' scripts in the frame two colliders' bounds start to overlap.</summary>
		static void Triggers()
		{
			Collider[] all = Live<Collider>().ToArray();
			Bounds[] bounds = all.Select(c => c.bounds).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].gameObject != all[j].gameObject && bounds[i].Intersects(bounds[j])) now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
			{
				if (a.live) a.SendMessage("OnTriggerEnter", b);
				if (b.live) b.SendMessage("OnTriggerEnter", a);
			}
			touching = now;
		}

		static void Load(string scene)
		{
			nextScene = null;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(g);
			Build(scenes[scene]);
		}

		/// <summary>Runs the builder, then wakes what it made, so its scripts see their fields set.</summary>
		static void Build(Action build)
		{
			int from = objects.Count;
			building++;
			try { build(); }
			finally { building--; }
			foreach (Component c in objects.Skip(from).ToList().SelectMany(g => g.components.ToList())) Wake(c);
		}

		/// <summary>A copy of the object with its children and components, field values copied.</summary>
		internal static GameObject Clone(GameObject original)
		{
			GameObject copy = null;
			Build(() => copy = Copy(original, null));
			copy.name = original.name + "(Clone)";
			return copy;
		}
		static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject g = new GameObject(source.name) { layer = source.layer, active = source.active };
			g.transform.parent = parent;
			g.transform.localPosition = parent == null ? source.transform.position : source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component n = g.AddComponent(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
				n.Copied();
			}
			foreach (Transform child in source.transform.children.ToList()) Copy(child.gameObject, g.transform);
			return g;
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed) return;
			Toggle(g.Subtree().SelectMany(o => o.components), () => { foreach (Object o in g.Subtree().SelectMany(o => o.components.Prepend<Object>(o))) o.destroyed = true; });
			foreach (GameObject o in g.Subtree().ToList()) objects.Remove(o);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		/// <summary>Makes a change, then sends OnEnable to the components it woke and OnDisable to those it stopped.</summary>
		internal static void Toggle(IEnumerable<Component> components, Action change)
		{
			Component[] list = components.ToArray();
			bool[] was = list.Select(c => c.live).ToArray();
			change();
			for (int i = 0; i < list.Length; i++)
				if (!was[i] && list[i].live) Wake(list[i]);
				else if (was[i] && !list[i].live && list[i].awake) Call(list[i], "OnDisable");
		}

		/// <summary>Awake the first time a live component is woken, then OnEnable; nothing while a scene or clone is being built.</summary>
		internal static void Wake(Component c)
		{
			if (building > 0 || !c.live) return;
			if (!c.awake) { c.awake = true; Call(c, "Awake"); }
			Call(c, "OnEnable");
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		/// <summary>Calls a script's method by name, as the engine does; an exception is logged and the frame goes on.</summary>
		internal static void Call(Component c, string name, object arg = null)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m;
			if (!methods.TryGetValue((c.GetType(), name), out m))
				methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e)
			{
				Debug.Log("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}
	}
}
