// Stand-in for the Unity player (its frame loop, scene loading and touch input), which can't be
// had here. The host registers a builder for each scene by name and drives it with typed input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public float next, rate;
		}

		public const float FrameTime = 0.05f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static readonly List<WWW> requests = new List<WWW>();
		internal static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
		internal static int building;
		internal static string pendingScene;
		internal static string pendingGui;
		static int frame;

		/// <summary>Game time in seconds; each frame adds FrameTime.</summary>
		public static float time { get; private set; }
		public static string scene { get; private set; }
		public static readonly List<string> log = new List<string>();

		public static void Register(string name, Action build) { scenes[name] = build; }

		/// <summary>Clears the scene, the stored preferences, the log and the clock.</summary>
		public static void Reset()
		{
			ClearScene();
			requests.Clear(); prefs.Clear(); log.Clear();
			pendingScene = pendingGui = scene = null;
			time = 0; frame = 0;
			Application.platform = RuntimePlatform.Android;
		}

		public static void Write(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Loads a scene as Application.LoadLevel does and runs until it is idle.</summary>
		public static void Load(string name)
		{
			pendingScene = name;
			RunUntilIdle();
		}

		/// <summary>Runs frames until no scene load or web request is pending.</summary>
		public static void RunUntilIdle()
		{
			Frame(); Frame();
			for (int i = 0; i < 2000 && (pendingScene != null || routines.Any(r => r.wait is WWW)); i++) Frame();
			Frame(); // as on a phone, the scenes' Update sees what the last answer set
		}

		/// <summary>Runs frames for the given game seconds, then until idle.</summary>
		public static void Wait(float seconds)
		{
			float end = time + seconds;
			while (time < end - 0.0001f) Frame();
			RunUntilIdle();
		}

		public static void Frame()
		{
			// Input arrives between frames, so what it destroyed goes first, as at the end of the
			// input's own frame. A web request completes within one frame of game time, so runs
			// don't depend on the network's speed.
			KillDoomed();
			foreach (WWW w in requests.ToList()) w.Wait();
			requests.RemoveAll(w => w.isDone);
			frame++;
			if (pendingScene != null) LoadPending();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.live && !b.started).ToList())
			{
				if (!b.live || b.destroyed) continue;
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.live && b.started).ToList())
			{
				if (b.live && !b.destroyed) b.Send("Update");
			}
			RunRoutines(false);
			foreach (Invoke i in invokes.ToList())
			{
				if (time + 0.0001f < i.next || !invokes.Contains(i)) continue;
				i.next += i.rate;
				i.owner.Send(i.method);
			}
			Holoville.HOTween.HOTween.Step(FrameTime);
			foreach (MonoBehaviour b in Behaviours().Where(b => b.live).ToList()) b.Send("OnGUI");
			pendingGui = null;
			RunRoutines(true);
			KillDoomed();
			time += FrameTime;
		}

		static void KillDoomed()
		{
			foreach (var d in doomed.Where(d => d.Value <= time + 0.0001f).ToList())
			{
				doomed.Remove(d);
				Kill(d.Key);
			}
		}

		static void LoadPending()
		{
			string name = pendingScene;
			pendingScene = null;
			ClearScene();
			scene = name;
			if (!scenes.TryGetValue(name, out Action build)) { Write("no scene " + name); return; }
			building++;
			build();
			building--;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Sync(go);
		}

		/// <summary>Destroys every object with its coroutines, invokes and tweens.</summary>
		static void ClearScene()
		{
			foreach (GameObject go in objects.ToList()) Kill(go);
			objects.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear();
			Holoville.HOTween.HOTween.Kill(null);
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine r in routines.ToList())
			{
				if (r.owner.destroyed) { routines.Remove(r); continue; }
				object w = r.wait;
				bool ready = endOfFrame ? w is WaitForEndOfFrame
					: w is WaitForSeconds s ? time + 0.0001f >= r.since + s.seconds
					: w is WWW www ? www.isDone
					: !(w is WaitForEndOfFrame) && r.frame < frame;
				if (ready) Step(r);
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
		{
			Coroutine r = new Coroutine { owner = owner, routine = routine };
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Coroutine r)
		{
			bool more;
			try { more = r.routine.MoveNext(); }
			catch (Exception e) { Write(e.GetType().Name + ": " + e.Message); more = false; }
			if (!more) { routines.Remove(r); return; }
			r.wait = r.routine.Current;
			r.frame = frame;
			r.since = time;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invokes.Add(new Invoke { owner = owner, method = method, next = time + delay, rate = rate });
		}

		internal static IEnumerable<GameObject> Hierarchy()
		{
			foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
				foreach (Transform t in root.transform.SelfAndDescendants()) yield return t.gameObject;
		}

		internal static IEnumerable<MonoBehaviour> Behaviours() { return Hierarchy().SelectMany(go => go.components.OfType<MonoBehaviour>()); }

		/// <summary>Sends Awake, OnEnable and OnDisable to the behaviours whose active state changed.</summary>
		internal static void Sync(GameObject root)
		{
			if (building > 0 || root == null) return;
			foreach (Transform t in root.transform.SelfAndDescendants())
			{
				bool active = t.gameObject.activeInHierarchy;
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (active && !b.awoken) { b.awoken = true; b.Send("Awake"); }
					bool on = active && b.enabled && !b.destroyed;
					if (on == b.live) continue;
					b.live = on;
					b.Send(on ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal static void DestroyLater(GameObject go, float t)
		{
			if (go.pendingDestroy) return;
			go.pendingDestroy = true;
			doomed.Add(new KeyValuePair<GameObject, float>(go, time + t));
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform t in go.transform.SelfAndDescendants().Reverse())
			{
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>())
				{
					if (b.live) { b.live = false; b.Send("OnDisable"); }
					if (b.awoken) b.Send("OnDestroy");
					b.destroyed = true;
				}
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null) return t;
			}
			throw new ArgumentException("no type " + name);
		}

		/// <summary>Sets a component's field to an object or to that object's component of the field's type.</summary>
		public static void SetField(Component c, string field, GameObject target)
		{
			FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			f.SetValue(c, f.FieldType == typeof(GameObject) ? target : target.components.FirstOrDefault(x => f.FieldType.IsInstanceOfType(x)));
		}

		// ---------------------------------------------------------------- input

		static GameObject Target(string path)
		{
			GameObject go = GameObject.Find(path);
			if (go == null) { Write("no active object " + path); return null; }
			UICamera cam = Behaviours().OfType<UICamera>().FirstOrDefault();
			BoxCollider box = go.GetComponent<BoxCollider>();
			if ((cam != null && (cam.eventReceiverMask.value & (1 << go.layer)) == 0) || (box != null && !box.enabled))
			{
				Write("input refused on " + path);
				return null;
			}
			return go;
		}

		static void SendAll(GameObject go, string method, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) if (b.live) b.Send(method, args);
		}

		/// <summary>A tap: OnPress and OnClick to the object's behaviours.</summary>
		public static bool Click(string path)
		{
			GameObject go = Target(path);
			if (go != null)
			{
				SendAll(go, "OnPress", true);
				SendAll(go, "OnPress", false);
				SendAll(go, "OnClick");
			}
			RunUntilIdle();
			return go != null;
		}

		/// <summary>Typing: the input's value is set and its onChange runs with UIInput.current set.</summary>
		public static bool Type(string path, string text)
		{
			GameObject go = Target(path);
			UIInput input = go == null ? null : go.GetComponent<UIInput>();
			if (input != null)
			{
				input.value = text;
				UIInput.current = input;
				EventDelegate.Execute(input.onChange);
				UIInput.current = null;
			}
			RunUntilIdle();
			return input != null;
		}

		/// <summary>A finger pressed on the object, dragged from x1 to x2, one move each 10 pixels, and released.</summary>
		public static bool Drag(string path, float x1, float x2)
		{
			GameObject go = Target(path);
			if (go != null)
			{
				float y = Screen.height / 2f;
				SendAll(go, "OnPress", true);
				FingerGestures.Down(new Vector2(x1, y));
				int steps = Math.Max(1, (int)(Math.Abs(x2 - x1) / 10));
				for (int i = 1; i <= steps; i++) FingerGestures.Move(new Vector2(x1 + (x2 - x1) * i / steps, y), new Vector2((x2 - x1) / steps, 0));
				FingerGestures.Up(new Vector2(x2, y));
				SendAll(go, "OnPress", false);
			}
			RunUntilIdle();
			return go != null;
		}

		/// <summary>Presses the IMGUI button with this caption in the next OnGUI.</summary>
		public static void Gui(string caption)
		{
			pendingGui = caption;
			RunUntilIdle();
		}

		/// <summary>Each active object that shows something: label text, input value, sprite names, texture.</summary>
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject go in Hierarchy().Where(g => g.activeInHierarchy))
			{
				List<string> parts = new List<string>();
				foreach (Component c in go.components)
				{
					if (c is UILabel l) parts.Add("label \"" + Escape(l.text) + "\"");
					else if (c is UIInput i) parts.Add("input \"" + Escape(i.value) + "\"");
					else if (c is UIButton b) parts.Add("button " + b.normalSprite);
					else if (c is UISprite s) parts.Add("sprite " + s.spriteName);
					else if (c is UI2DSprite s2) parts.Add("sprite " + (s2.sprite2D == null ? "none" : s2.sprite2D.name));
					else if (c is UITexture tx) parts.Add("texture " + (tx.mainTexture == null ? "none" : tx.mainTexture.name + " " + tx.mainTexture.width + "x" + tx.mainTexture.height));
				}
				if (parts.Count > 0) sb.Append(go.transform.Path()).Append(": ").AppendLine(string.Join(", ", parts));
			}
			return sb.ToString();
		}

		static string Escape(string s) { return (s ?? "").Replace("\n", "\\n"); }
	}
}
