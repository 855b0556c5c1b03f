// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// Transform, MonoBehaviour), which can't be had here. Objects live in the player's scene; message
// methods are found by name, as Unity does; Destroy is deferred to the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only a Prefab from Resources.Load can be passed here. Any other object throws
			// InvalidCastException, such as a GameObject or a component, whereas Unity clones any
			// object.
			return ((Prefab)original).Build();
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			// A component is removed and marked destroyed at once, and t is ignored. In Unity,
			// component destruction waits until after the current frame's update, as it does for a
			// GameObject.
			if (obj is GameObject go) Player.DestroyLater(go, t);
			else if (obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
			else obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool pendingDestroy;
		bool active = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Player.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Player.Sync(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Player.Sync(this);
			return c;
		}

		public static GameObject Find(string path)
		{
			string suffix = "/" + path;
			foreach (GameObject go in Player.Hierarchy())
			{
				if (go.activeInHierarchy && ("/" + go.transform.Path()).EndsWith(suffix, StringComparison.Ordinal)) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Player.Hierarchy().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : class
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Transform t in transform.SelfAndDescendants())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components) if (c is T x) found.Add(x);
			}
			return found.ToArray();
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			// Setting the parent leaves localPosition and localScale as they were. Unity's parent
			// setter keeps the world position and scale instead, so their local values change.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				Player.Sync(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal string Path() { return parentTransform == null ? gameObject.name : parentTransform.Path() + "/" + gameObject.name; }

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in children.ToList())
				foreach (Transform t in child.SelfAndDescendants()) yield return t;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; Player.Sync(gameObject); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartRoutine(this, routine); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { Player.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls a message method by name, public or not, as Unity does; false when there is none.</summary>
		internal bool Send(string method, params object[] args)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != method) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length != args.Length && ps.Length != 0) continue;
					// As in Unity, a script's exception is logged and the frame goes on.
					try { m.Invoke(this, ps.Length == 0 ? null : args); }
					catch (TargetInvocationException e) { Player.Write(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
					return true;
				}
			}
			return false;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal float since;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public static class Resources
	{
		public static Object Load(string path)
		{
			// Only a text prefab at Resources/PATH.txt can be loaded, so every other kind of asset
			// gives null.
			string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return System.IO.File.Exists(file) ? new Prefab(path, System.IO.File.ReadAllLines(file)) : null;
		}

		/// <summary>
		/// This does nothing and returns nothing, whereas Unity unloads unreferenced assets and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>
	/// A prefab in its plain text form: one object a line, parent before child, "path: Type
	/// Type(field=path) #Tag".
	/// </summary>
	internal class Prefab : Object
	{
		readonly string[] lines;

		public Prefab(string name, string[] lines) { this.name = name; this.lines = lines; }

		public GameObject Build()
		{
			Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
			List<Action> links = new List<Action>();
			GameObject root = null;
			Player.building++;
			foreach (string line in lines.Where(l => l.Trim().Length > 0))
			{
				int colon = line.IndexOf(':');
				string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
				int slash = path.LastIndexOf('/');
				GameObject go = new GameObject(slash < 0 ? path + "(Clone)" : path.Substring(slash + 1));
				if (slash >= 0) go.transform.parent = made[path.Substring(0, slash)].transform;
				else root = go;
				made[path] = go;
				string[] parts = colon < 0 ? new string[0] : line.Substring(colon + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries);
				foreach (string part in parts)
				{
					if (part.StartsWith("#")) { go.tag = part.Substring(1); continue; }
					int open = part.IndexOf('(');
					Component c = go.AddComponent(Player.FindType(open < 0 ? part : part.Substring(0, open)));
					if (open < 0) continue;
					string[] set = part.Substring(open + 1).TrimEnd(')').Split('=');
					links.Add(() => Player.SetField(c, set[0], made[set[1]]));
				}
			}
			links.ForEach(link => link());
			Player.building--;
			Player.Sync(root);
			return root;
		}
	}
}
