// Stand-in for the Unity engine (UnityEngine): EngineHost, the host-facing side of the engine: the object list,
// the frame loop (Start, FixedUpdate, Update, Invoke, coroutines, OnGUI, screenshot, destroys, level load) and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameStep = 1f / 60f;
		public static Func<string, int> SceneBuilder;

		internal sealed class Pending { public MonoBehaviour mb; public string method; public double due; public float rate; public IEnumerator routine; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> routines = new List<Pending>();
		internal static bool suspended;
		internal static string levelToLoad;
		static int frame;
		static double fixedTime;

		public static void Print(string line)
		{
			Console.WriteLine(line);
		}

		public static void Start(string persistentDataPath, SystemLanguage language, int screenWidth, int screenHeight, int seed)
		{
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear(); doomed.Clear(); invokes.Clear(); routines.Clear();
			suspended = false; levelToLoad = null; frame = 0; fixedTime = 0;
			Time.Reset();
			Random.InitState(seed);
			Screen.width = screenWidth; Screen.height = screenHeight;
			Application.persistentDataPath = persistentDataPath;
			Application.systemLanguage = language;
			Application.loadedLevelName = "";
			Application.loadedLevel = -1;
			Input.mousePosition = Vector3.zero; Input.pressed = Input.down = false;
			GUI.color = Color.white;
			PlayerPrefs.Load();
		}

		public static void Step()
		{
			frame++;
			Time.Advance();
			Input.down = Input.pressed; Input.pressed = false;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.startDone && mb.awakeDone && Live(mb)) { mb.startDone = true; Call(mb, "Start"); }
			// Fixed steps are taken in FrameStep units, with the 0.999 margin absorbing float
			// drift, so timeScale 1 gives exactly one FixedUpdate per frame. Unity runs
			// FixedUpdate on its own timestep, 0.02 s by default.
			for (fixedTime += Time.deltaTime; fixedTime >= FrameStep * 0.999; fixedTime -= FrameStep)
				Phase("FixedUpdate");
			Phase("Update");
			foreach (Pending p in invokes.ToArray())
			{
				if (p.mb.Doomed) { invokes.Remove(p); continue; }
				if (p.due > Time.now + 1e-6) continue;
				if (p.rate > 0f) p.due += p.rate; else invokes.Remove(p);
				MethodInfo m = FindMethod(p.mb.GetType(), p.method, new object[0]);
				if (m == null) Debug.LogError("Trying to Invoke method: " + p.mb.GetType().Name + "." + p.method + " couldn't be called.");
				else Call(p.mb, m, null);
			}
			foreach (Pending p in routines.ToArray())
			{
				if (!routines.Contains(p) || p.frame == frame) continue;
				if (p.mb.Doomed || !p.mb.go.activeInHierarchy || !Advance(p)) routines.Remove(p);
			}
			// OnGUI runs once per frame here; Unity calls it several times per frame, once per GUI
			// event such as Layout and Repaint.
			Phase("OnGUI");
			Application.WriteCapture();
			while (doomed.Count > 0)
			{
				Object[] list = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in list) Kill(o);
			}
			if (levelToLoad != null) Load();
		}

		static void Load()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && !g.asset && g.transform.parentT == null && !g.keep) Kill(g);
			Application.loadedLevelName = name;
			int index;
			suspended = true;
			try { index = SceneBuilder == null ? -1 : SceneBuilder(name); }
			finally { suspended = false; }
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the build.");
			else { Application.loadedLevel = index; Print("scene " + name); }
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && !g.Asset && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && !((MonoBehaviour)c).awakeDone) Awake((MonoBehaviour)c);
		}

		// Every MonoBehaviour of the live scene objects, in creation order.
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				if (!g.destroyed && !g.Asset && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static bool Live(MonoBehaviour mb) { return mb.enabled && !mb.Doomed && !mb.go.Asset && mb.go.activeInHierarchy; }

		static void Phase(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.startDone && Live(mb)) Call(mb, method);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			mb.awakeDone = true;
			if (!mb.Doomed) Call(mb, "Awake");
		}

		// Awake for the components not yet awake under g, once active in the scene (not while a scene is built).
		internal static void AwakeTree(GameObject g)
		{
			if (suspended || g.Asset || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !((MonoBehaviour)c).awakeDone) Awake((MonoBehaviour)c);
			foreach (Transform t in g.transform.children.ToArray())
				if (t.go.active) AwakeTree(t.go);
		}

		/// <summary>
		/// Kill only marks objects destroyed and calls no OnDisable or OnDestroy, while Unity calls
		/// OnDestroy on each destroyed script.
		/// </summary>
		static void Kill(Object o)
		{
			if (o.destroyed || o is Transform) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				foreach (Transform t in g.transform.children.ToArray()) Kill(t.go);
				foreach (Component k in g.components) k.destroyed = true;
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (c != null) c.go.components.Remove(c);
			o.destroyed = true;
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float rate)
		{
			invokes.Add(new Pending { mb = mb, method = method, due = Time.now + delay, rate = rate });
		}

		// Runs to the first yield now; each later step one frame after the last.
		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Pending p = new Pending { mb = mb, routine = routine, frame = frame };
			if (Advance(p)) routines.Add(p);
			return new Coroutine();
		}

		/// <summary>
		/// The routine's Current is never read, so whatever is yielded, a wait instruction or a
		/// nested routine, the next step comes one frame later. Unity waits for what the yielded
		/// instruction asks.
		/// </summary>
		static bool Advance(Pending p)
		{
			try { return p.routine.MoveNext(); }
			catch (Exception e)
			{
				string n = p.routine.GetType().Name;
				Report(e, p.mb, n.StartsWith("<") ? n.Substring(1, n.IndexOf('>') - 1) : n);
				return false;
			}
		}

		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = FindMethod(mb.GetType(), method, new object[0]);
			if (m != null) Call(mb, m, null);
		}

		static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException, mb, m.Name); }
		}

		static void Report(Exception e, MonoBehaviour mb, string method)
		{
			Print("error " + e.GetType().Name + ": " + e.Message + " at " + mb.GetType().Name + "." + method);
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		// A script method of that name (any access, base classes too) whose parameters take args as they are.
		static MethodInfo FindMethod(Type type, string name, object[] args)
		{
			MethodInfo[] found;
			if (!methodCache.TryGetValue((type, name), out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				methodCache[(type, name)] = found = list.ToArray();
			}
			foreach (MethodInfo m in found)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != args.Length) continue;
				bool ok = true;
				for (int i = 0; i < ps.Length && ok; i++)
					ok = args[i] == null ? !ps[i].ParameterType.IsValueType : ps[i].ParameterType.IsInstanceOfType(args[i]);
				if (ok) return m;
			}
			return null;
		}

		// GameObject.SendMessage: every MonoBehaviour of an active object; the value only when the type already fits.
		internal static void Message(GameObject g, string method, object value, bool hasValue, bool required = true)
		{
			bool any = false;
			if (g.activeInHierarchy)
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					MethodInfo m = hasValue ? FindMethod(mb.GetType(), method, new object[] { value }) : null;
					if (m == null) m = FindMethod(mb.GetType(), method, new object[0]);
					if (m == null) continue;
					any = true;
					Call(mb, m, m.GetParameters().Length == 0 ? null : new object[] { value });
				}
			if (!any && required) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		public static GameObject NewPrefab(string name)
		{
			GameObject g = new GameObject(name);
			g.asset = true;
			return g;
		}

		public static void Send(GameObject target, string method, params object[] args)
		{
			if (target == null) return;
			if (args == null) args = new object[0];
			foreach (Component c in target.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				MethodInfo m = FindMethod(mb.GetType(), method, args);
				if (m != null) Call(mb, m, args);
			}
		}

		public static void SendToAll(string method, params object[] args)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && !g.Asset && g.activeInHierarchy) Send(g, method, args);
		}

		public static void SetMouse(Vector3 screenPosition, bool pressedThisFrame)
		{
			Input.mousePosition = screenPosition;
			if (pressedThisFrame) Input.pressed = true;
		}

		public static List<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.Asset).ToList(); }
		public static IEnumerable<Component> ComponentsOf(GameObject go) { return go.components.ToArray(); }
		public static IEnumerable<KeyValuePair<string, object>> PrefsEntries() { return PlayerPrefs.values.ToArray(); }
	}
}
