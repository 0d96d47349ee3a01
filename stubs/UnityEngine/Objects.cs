// Plain stand-in for the Unity engine (objects, components, life cycle), written from the scripts' calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		// An object tests true while it exists; nothing in the scripts destroys one, so while it is not null.
		public static implicit operator bool(Object o) { return o != null; }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> All = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>
		/// Any string is taken as a tag here; Unity throws when a tag that is not defined in the
		/// project is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			All.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (c is MonoBehaviour mb && activeInHierarchy)
				mb.Activate();
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal void Remove(Component c) { components.Remove(c); }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			if (!value && was)
				foreach (var mb in Behaviours(true)) mb.Deactivate();
			active = value;
			if (value && !was && activeInHierarchy)
				foreach (var mb in Behaviours(true)) mb.Activate();
		}

		// This object's behaviours and, if asked, those of its descendants that are shown, parents first.
		internal List<MonoBehaviour> Behaviours(bool descendants)
		{
			var list = components.OfType<MonoBehaviour>().ToList();
			if (descendants)
				foreach (var child in transform.children)
					if (child.gameObject.activeSelf) list.AddRange(child.gameObject.Behaviours(true));
			return list;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>
		/// When no behaviour on the object has the method, this does nothing; Unity's SendMessage
		/// requires a receiver by default and logs an error then.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var mb in Behaviours(false)) mb.Call(methodName, value);
		}

		public static GameObject Find(string name) { return All.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return All.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		// Over this object and its shown descendants, as Unity does without includeInactive.
		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : class
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (var child in t.children) Collect(child, found);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
					mb.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		static MethodInfo Method(System.Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}

		// Calls this behaviour's method of that name, if it has one, with the value if it takes one.
		object Invoke(string methodName, object value)
		{
			MethodInfo m = Method(GetType(), methodName);
			return m?.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
		}

		// Calls a message (Awake, Start, Update, a SendMessage, ...); one that returns IEnumerator runs as a coroutine.
		internal void Call(string message, object value = null)
		{
			if (Invoke(message, value) is IEnumerator routine) StartCoroutine(routine);
		}

		internal void Activate()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			if (enabled && gameObject.activeInHierarchy) Call("OnEnable");
		}

		internal void Deactivate()
		{
			if (enabled && awoken) Call("OnDisable");
			StopAllCoroutines();
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Coroutine.Start(this, (IEnumerator)Invoke(methodName, value), methodName);
		}

		// Stops only the coroutines started by that name, as Unity does.
		public void StopCoroutine(string methodName) { Coroutine.Stop(this, methodName); }

		public void StopAllCoroutines() { Coroutine.Stop(this, null); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal static readonly List<Coroutine> Running = new List<Coroutine>();
		internal static int frame;
		MonoBehaviour owner;
		IEnumerator routine;
		string name;
		bool done;
		int lastFrame;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			Running.Add(c);
			c.Advance();
			return c;
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (var c in Running.Where(c => c.owner == owner && (name == null || c.name == name)).ToList())
			{
				c.done = true;
				Running.Remove(c);
			}
		}

		void Advance()
		{
			if (done) return;
			lastFrame = frame;
			// Only a WaitForSeconds holds a coroutine back. Any other yielded value, including a
			// Coroutine from StartCoroutine, resumes it in the next frame. Unity instead waits for
			// a yielded coroutine to finish.
			if (routine.Current is WaitForSeconds wait && Time.time < wait.until) return;
			if (!routine.MoveNext()) { done = true; Running.Remove(this); }
		}

		// One frame's turn for every coroutine that was running when the frame reached them.
		internal static void Step()
		{
			foreach (var c in Running.ToList())
				if (c.lastFrame < frame) c.Advance();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// The child keeps its local values when it moves to another parent.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only a direct child with that exact name matches here; Unity's Find also takes a path
		/// such as "a/b" down through descendants.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		internal Vector3 WorldScale { get { return parent == null ? localScale : Vector3.Scale(parent.WorldScale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.WorldScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position);
				Vector3 s = parent.WorldScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		// About the object's own axes, as Unity's Rotate(eulers) does.
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}

	/// <summary>
	/// The host's part: steps frames as the engine would and empties the world between runs.
	/// </summary>
	public static class EngineLoop
	{
		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames; f++)
			{
				Coroutine.frame++;
				var shown = GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.Behaviours(false)).Where(b => b.enabled && b.awoken).ToList();
				foreach (var b in shown.Where(b => !b.started)) { b.started = true; b.Call("Start"); }
				Each(shown, "Update");
				Coroutine.Step();
				Each(shown, "LateUpdate");
				Each(shown, "OnGUI");
				Input.EndFrame();
				GUI.pressed.Clear();
				Time.time += Time.deltaTime;
			}
		}

		static void Each(List<MonoBehaviour> behaviours, string message)
		{
			foreach (var b in behaviours)
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call(message);
		}

		public static void Reset()
		{
			GameObject.All.Clear();
			Coroutine.Running.Clear();
			Coroutine.frame = 0;
			Time.time = 0;
			Input.Reset();
			Screen.width = 1024;
			Screen.height = 768;
			Application.Reset();
			iTween.paused = false;
		}
	}
}
