// Stand-in for Unity's engine (UnityEngine): the loop that the engine runs. The host and the tests use it to
// build a named scene, step frames and press keys or mouse buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The scenes of the project by name, each built in code.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit { get; internal set; }

		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> s_destroys = new List<KeyValuePair<Object, double>>();
		internal static HashSet<string> s_pressed = new HashSet<string>(), s_nextPressed = new HashSet<string>();
		internal static string s_levelRequest;
		internal static double s_time;
		static int s_frame;
		static bool b_building;
		static Dictionary<Tuple<Type, string>, MethodInfo> s_methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		// Clears the old scene, builds the named one and wakes it; false when the project has no such level.
		public static bool LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.Log("Level '" + name + "' is not in this project");
				return false;
			}
			foreach (GameObject g in s_objects.ToArray()) Kill(g);
			s_objects.Clear();
			s_coroutines.Clear();
			s_destroys.Clear();
			Physics.Clear();
			quit = false;
			Application.loadedLevelName = name;
			b_building = true;
			build();
			b_building = false;
			foreach (GameObject g in s_objects.ToArray()) if (g.transform.parent == null) Wake(g);
			return true;
		}

		public static void Press(KeyCode key) { s_nextPressed.Add(key.ToString()); }
		public static void PressMouse(int button) { s_nextPressed.Add("mouse" + button); }

		// One frame: Start, FixedUpdate and the physics, Update, the coroutines, LateUpdate, the due
		// destroys, then a level that a script asked for.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			s_time += deltaTime;
			s_frame++;
			s_pressed = s_nextPressed;
			s_nextPressed = new HashSet<string>();
			foreach (MonoBehaviour b in Behaviours())
				if (b.b_live && !b.b_started) { b.b_started = true; Send(b, "Start", null); }
			Broadcast("FixedUpdate");
			Physics.Simulate();
			Broadcast("Update");
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (!c.m_owner || !c.m_owner.gameObject.activeInHierarchy) c.b_done = true;
				if (!c.b_done && c.m_frame < s_frame && s_time >= c.m_resume) Advance(c);
			}
			s_coroutines.RemoveAll(c => c.b_done);
			Broadcast("LateUpdate");
			foreach (var d in s_destroys.Where(d => d.Value <= s_time + 1e-6).ToArray())
			{
				s_destroys.Remove(d);
				if (d.Key is GameObject) Kill((GameObject)d.Key);
				else if (d.Key) { d.Key.b_destroyed = true; ((Component)d.Key).gameObject.m_components.Remove((Component)d.Key); }
			}
			s_pressed.Clear();
			string level = s_levelRequest;
			s_levelRequest = null;
			if (level != null) LoadScene(level);
		}

		internal static IEnumerable<GameObject> Live() { return s_objects.Where(g => g.activeInHierarchy && g.InScene).ToArray(); }

		static IEnumerable<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g.m_components.OfType<MonoBehaviour>()).Where(b => b.b_live).ToArray(); }

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour b in Behaviours()) if (b.b_live && b.b_started) Send(b, method, null);
		}

		static void Kill(GameObject g)
		{
			g.b_destroyed = true;
			foreach (Component c in g.m_components) c.b_destroyed = true;
			foreach (Transform child in g.transform.m_children.ToArray()) Kill(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.m_children.Remove(g.transform);
			s_objects.Remove(g);
		}

		// Awake and OnEnable, for an object that is now active in the scene, and its children.
		internal static void Wake(GameObject g)
		{
			if (b_building || !g.activeInHierarchy || !g.InScene) return;
			foreach (Component c in g.m_components.ToArray()) Wake(c);
			foreach (Transform child in g.transform.m_children.ToArray()) Wake(child.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (b_building || !c.gameObject.activeInHierarchy || !c.gameObject.InScene) return;
			if (!c.b_awoken) { c.b_awoken = true; Send(c, "Awake", null); }
			if ((!(c is Behaviour) || ((Behaviour)c).m_enabled) && !c.b_live) { c.b_live = true; Send(c, "OnEnable", null); }
		}

		// OnDisable, and the end of the coroutines, for an object that is deactivated.
		internal static void Sleep(GameObject g)
		{
			foreach (Component c in g.m_components.ToArray()) Sleep(c);
			foreach (Coroutine c in s_coroutines) if (c.m_owner.gameObject == g) c.b_done = true;
			foreach (Transform child in g.transform.m_children.ToArray()) Sleep(child.gameObject);
		}

		internal static void Sleep(Component c)
		{
			if (c.b_live) { c.b_live = false; Send(c, "OnDisable", null); }
		}

		internal static MethodInfo Method(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			MethodInfo m;
			if (!s_methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				s_methods[key] = m;
			}
			return m;
		}

		// Calls a message by name, public or private, with or without its parameter; one that gives an
		// IEnumerator runs as a coroutine. An exception is logged, as the engine logs it.
		internal static bool Send(Component c, string method, object value)
		{
			MonoBehaviour b = c as MonoBehaviour;
			MethodInfo m = b != null ? Method(b.GetType(), method) : null;
			if (m == null) return false;
			try
			{
				IEnumerator routine = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
				if (routine != null) StartCoroutine(b, routine, method);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		// A coroutine runs at once up to its first yield.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { m_owner = owner, m_routine = routine, m_name = name };
			s_coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try { c.b_done = !c.m_routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); c.b_done = true; }
			if (c.b_done) return;
			object current = c.m_routine.Current;
			c.m_frame = s_frame;
			c.m_resume = current is WaitForSeconds ? s_time + ((WaitForSeconds)current).m_seconds - 1e-6 : 0;
		}
	}
}
