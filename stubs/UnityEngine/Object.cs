// Stand-in for Unity's engine (UnityEngine): objects, game objects and components, with the messages
// (Awake, OnEnable, Start, SendMessage...) that the engine sends them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool b_destroyed;
		string m_name;
		public virtual string name { get { return m_name; } set { m_name = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool a_null = (object)a == null || a.b_destroyed, b_null = (object)b == null || b.b_destroyed;
			return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.s_destroys.Add(new KeyValuePair<Object, double>(obj, Engine.s_time + t));
		}

		// Clones a game object with its children and components; public fields are copied.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a game object can be cloned here, so passing a component throws an invalid
			// cast, whereas Unity clones that component's game object and returns the copied
			// component.
			GameObject clone = Clone((GameObject)original, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Wake(clone);
			return clone;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name);
			clone.transform.parent = parent;
			clone.tag = original.tag;
			clone.SetActive(original.activeSelf);
			Transform from = original.transform, to = clone.transform;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component c in original.m_components.Skip(1))
			{
				Component copy = clone.Attach((Component)System.Activator.CreateInstance(c.GetType()));
				// Only public fields are copied, while Unity also copies private fields marked
				// SerializeField.
				foreach (var field in c.GetType().GetFields())
					if (!field.IsStatic && !field.IsInitOnly) field.SetValue(copy, field.GetValue(c));
				if (c is Behaviour) ((Behaviour)copy).m_enabled = ((Behaviour)c).m_enabled;
			}
			foreach (Transform child in from.m_children.ToArray()) Clone(child.gameObject, to);
			return clone;
		}

		// The active objects of the scene, or their components of type T.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject g in Engine.Live())
			{
				if (g is T) found.Add(g as T);
				found.AddRange(g.m_components.OfType<T>());
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool b_inScene = true;
		bool b_active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.s_objects.Add(this);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			m_components.Add(c);
			return c;
		}

		internal bool InScene { get { Transform t = transform; while (t.parent != null) t = t.parent; return t.gameObject.b_inScene; } }
		public bool activeSelf { get { return b_active; } }
		public bool activeInHierarchy { get { return b_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == b_active) return;
			if (!value)
			{
				Engine.Sleep(this);
				b_active = false;
			}
			else
			{
				b_active = true;
				Engine.Wake(this);
			}
		}

		public T GetComponent<T>() where T : Component { return m_components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponents<T>().Concat(transform.m_children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
		T[] GetComponents<T>() where T : Component { return m_components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = (T)Attach(new T());
			Engine.Wake(c);
			return c;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// The first active object of the scene with this name.
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool b_received = false;
			foreach (MonoBehaviour b in m_components.OfType<MonoBehaviour>().ToArray()) b_received |= Engine.Send(b, methodName, value);
			if (!b_received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal bool b_awoken, b_live, b_started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (value == m_enabled) return;
				m_enabled = value;
				if (value) Engine.Wake(this); else Engine.Sleep(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.s_coroutines) if (c.m_owner == this && c.m_name == methodName) c.b_done = true;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal string m_name;
		internal IEnumerator m_routine;
		internal double m_resume;
		internal int m_frame;
		internal bool b_done;
	}

	public class WaitForSeconds
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public class AddComponentMenu : System.Attribute
	{
		/// <summary>
		/// The menu name is ignored here, while in Unity it places the script in the editor's Add
		/// Component menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}
}
