// Stand-in for the Unity engine's object model (UnityEngine.dll): objects, components, messages,
// coroutines, Invoke, Instantiate, Destroy and scene loading. EngineHost runs it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model over a static list of every GameObject. Destroyed objects
	/// compare equal to null, and messages such as Awake, OnEnable and OnDisable are found by
	/// reflection and cached per type and name. A coroutine is a stack of enumerators that Step
	/// advances to its next yield. Instantiate copies a tree with its components, then points
	/// fields that referenced the original tree at the copies. While the loading counter is above
	/// zero, Refresh sends nothing, so a copy only wakes once its whole tree exists.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return Alive(a) == Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : !Alive(this) && o == null; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Destruction takes effect at once here, including OnDisable and removal from the lists,
		/// whereas Unity defers it until after the current frame's Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!Alive(o)) return;
			if (o is GameObject go) go.DestroyTree();
			else if (o is Component c) c.DestroyComponent();
			else o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			go.Root.kept = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, and a Component throws InvalidCastException,
		/// whereas Unity clones the component's whole GameObject and returns the matching
		/// component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return GameObject.Clone((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = GameObject.Clone((GameObject)original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return GameObject.Live().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).Where(type.IsInstanceOfType).Cast<Object>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static int loading;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, asset;
		bool mActive = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		internal GameObject Root { get { Transform t = transform; while (t.parent != null) t = t.parent; return t.gameObject; } }
		internal bool IsAsset { get { return Root.asset; } }
		internal static List<GameObject> Live() { return all.Where(g => !g.destroyed && !g.IsAsset).ToList(); }

		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return mActive; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (mActive == value) return;
			mActive = value;
			Refresh();
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (GameObject g in Tree()) g.mActive = value;
			Refresh();
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform c in transform.children.ToList())
				foreach (GameObject g in c.gameObject.Tree()) yield return g;
		}

		/// <summary>Sends Awake, OnEnable and OnDisable to match the active state of this tree.</summary>
		internal void Refresh()
		{
			if (loading > 0) return;
			foreach (GameObject g in Tree().ToList())
			{
				bool on = g.activeInHierarchy && !g.IsAsset;
				foreach (Component c in g.components.ToList())
				{
					if (c is MonoBehaviour b) b.Refresh(on);
					if (c is Renderer r && !on) r.seen = false;
				}
			}
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && loading == 0) b.Refresh(activeInHierarchy && !IsAsset);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c is T); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T[] GetComponentsInChildren<T>()
		{
			return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static GameObject Find(string name)
		{
			return Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Send(methodName, value);
		}

		internal void DestroyTree()
		{
			foreach (Transform c in transform.children.ToList()) c.gameObject.DestroyTree();
			foreach (Component c in components.ToList()) c.DestroyComponent();
			destroyed = true;
			transform.parent = null;
			all.Remove(this);
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			loading++;
			GameObject copy = original.CloneTree(map);
			foreach (Component c in map.Values.OfType<Component>()) c.Remap(map);
			loading--;
			copy.name = original.name + "(Clone)";
			copy.Refresh();
			return copy;
		}

		GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, mActive = mActive };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1))
			{
				Component cc = c.CloneFor(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(map).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal virtual void DestroyComponent()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}

		internal virtual Component CloneFor(GameObject go)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}

		/// <summary>Points a copy's references into the copied tree, as Instantiate does.</summary>
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(this, to);
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; if (this is MonoBehaviour b) b.Refresh(gameObject.activeInHierarchy && !gameObject.IsAsset); }
		}
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, live, started;
		internal List<Coroutine> routines = new List<Coroutine>();
		internal List<(string method, float at, float repeat)> invokes = new List<(string, float, float)>();

		internal void Refresh(bool on)
		{
			if (destroyed) return;
			if (on && !awoken) { awoken = true; Send("Awake"); }
			if (on && enabled && !live && !destroyed) { live = true; Send("OnEnable"); }
			else if ((!on || !enabled) && live)
			{
				live = false;
				Send("OnDisable");
				if (!on) StopAllCoroutines();
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message by name, as Unity does; a script's exception is logged, not thrown.</summary>
		internal object Send(string name, object value = null)
		{
			MethodInfo m = Method(GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal override void DestroyComponent()
		{
			if (live) { live = false; Send("OnDisable"); }
			StopAllCoroutines();
			invokes.Clear();
			base.DestroyComponent();
		}

		internal override Component CloneFor(GameObject go)
		{
			var b = (MonoBehaviour)base.CloneFor(go);
			b.awoken = b.live = b.started = false;
			b.routines = new List<Coroutine>();
			b.invokes = new List<(string, float, float)>();
			return b;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine();
			c.stack.Push(routine);
			routines.Add(c);
			Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return StartCoroutine((IEnumerator)Method(GetType(), methodName).Invoke(this, value == null ? null : new[] { value }));
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in routines) c.done = true;
			routines.Clear();
		}

		/// <summary>Runs a coroutine to its next yield.</summary>
		internal void Step(Coroutine c)
		{
			c.frame = Time.frameCount;
			c.wait = null;
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; routines.Remove(c); }
					continue;
				}
				if (top.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
				c.wait = top.Current;
				if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
				return;
			}
		}

		internal bool Ready(Coroutine c)
		{
			if (c.frame == Time.frameCount) return false;
			if (c.wait is WaitForSeconds) return Time.time >= c.until;
			// A pending WWW blocks the frame for up to ten seconds and then resumes, while Unity
			// keeps the coroutine waiting across frames until the download completes.
			if (c.wait is WWW www) { www.Wait(); return true; }
			if (c.wait is Coroutine other) return other.done;
			return true;
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add((methodName, Time.time + time, -1));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add((methodName, Time.time + time, repeatRate));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// World position only adds the parents' local positions and ignores their rotation and
			// scale, which Unity applies through the full parent transform.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		/// <summary>
		/// World rotation is just the local rotation here, while Unity combines it with every
		/// parent's rotation.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 world = position;
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
				position = world;
				gameObject.Refresh();
			}
		}

		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
