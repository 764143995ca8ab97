// Stand-in for the Unity engine: the host's part, the members with no Unity counterpart. The host
// builds a scene, finishes loading it, runs it frame by frame and sets the pointer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<Object> pending = new HashSet<Object>();
		internal static bool loaded;
		internal static bool mouseDown;
		internal static Vector3 mouse;
		internal static int width = 640, height = 1136;
		internal static string levelToLoad;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Raised by Reset, so each stand-in can clear what it keeps.</summary>
		public static event Action Resetting;

		/// <summary>The last scene that Application.LoadLevel loaded.</summary>
		public static string LoadedLevel { get; private set; }

		/// <summary>Starts anew: an empty scene, no saved data, nothing kept by the stand-ins.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) Destroy(o);
			pending.Clear();
			started.Clear();
			touching.Clear();
			loaded = false;
			mouseDown = false;
			levelToLoad = LoadedLevel = null;
			PlayerPrefs.DeleteAll();
			Social.Active = null;
			Resetting?.Invoke();
		}

		/// <summary>Takes a built object and its children out of the scene, to be held as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			go.prefab = true;
			foreach (Transform c in go.transform.children) Prefab(c.gameObject);
			return go;
		}

		/// <summary>Finishes loading the built scene: Awake for every object, then the Destroy calls.</summary>
		public static void Load()
		{
			loaded = true;
			foreach (GameObject o in objects.ToList())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToList()) Awake(c);
			Sweep();
		}

		public static void Pointer(bool down, float x, float y)
		{
			mouseDown = down;
			mouse = new Vector3(x, y, 0);
		}

		public static void Seed(int seed)
		{
			Random.rng = new System.Random(seed);
		}

		/// <summary>
		/// One frame: Start where it has not run, Update, the triggers, the deferred Destroy calls,
		/// then the scene change if one was asked for.
		/// </summary>
		public static void Frame()
		{
			List<Behaviour> live = objects.ToList().Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.ToList()).OfType<Behaviour>().ToList();
			foreach (Behaviour b in live)
				if (b.enabled && !b.destroyed && started.Add(b)) Call(b, "Start");
			foreach (Behaviour b in live)
				if (b.enabled && !b.destroyed && started.Contains(b) && b.gameObject.activeInHierarchy) Call(b, "Update");
			Triggers();
			Sweep();
			if (levelToLoad != null)
			{
				foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Destroy(o);
				Sweep();
				LoadedLevel = levelToLoad;
				levelToLoad = null;
			}
		}

		internal static void Awake(Component c)
		{
			Call(c, "Awake");
		}

		static void Call(Component c, string method, object arg = null)
		{
			if (!methods.TryGetValue((c.GetType(), method), out MethodInfo m))
				methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		static void Destroy(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach (Component c in o.components) c.destroyed = true;
			foreach (Transform c in o.transform.children.ToList()) Destroy(c.gameObject);
		}

		static void Sweep()
		{
			foreach (Object o in pending.ToList())
			{
				if (o is GameObject go)
				{
					go.transform.parent = null;
					Destroy(go);
				}
				else if (o is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			pending.Clear();
		}

		// Two active boxes that overlap: OnTriggerEnter on the first frame, OnTriggerStay every frame.
		static void Triggers()
		{
			List<Collider> boxes = objects.Where(o => o.activeInHierarchy && !pending.Contains(o))
				.SelectMany(o => o.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
			foreach ((Collider a, Collider b) in now)
			{
				string method = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Touch(a, b, method);
				if (method == "OnTriggerEnter") Touch(a, b, "OnTriggerStay");
			}
			touching = now;
		}

		static void Touch(Collider a, Collider b, string method)
		{
			foreach (Component c in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(c, method, b);
			foreach (Component c in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(c, method, a);
		}
	}
}
