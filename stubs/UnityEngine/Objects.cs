// Stand-in for the Unity engine (UnityEngine), a plain replacement: objects, components, Instantiate,
// Destroy, Find and SendMessage, as the game's scripts call them. The host's own members are in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Clones a GameObject with all its children, or the object of a component, and returns the
		/// same kind it was given. References that point inside the cloned hierarchy are pointed at
		/// the clone's own counterparts.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component made in map.Values.OfType<Component>().ToList())
				if (made.gameObject.activeInHierarchy) Host.Awake(made);
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var made = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)made).enabled = b.enabled;
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		// Unity copies the serialized fields: the public ones of scripts and the engine's own data.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && t.Assembly != typeof(Object).Assembly) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object inside)) v = inside;
					f.SetValue(to, v);
				}
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Host.pending.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		internal bool prefab;
		bool active = true;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; }

		public Renderer renderer => GetComponent<Renderer>();

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			if (Host.loaded && !prefab && activeInHierarchy) Host.Awake(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SendMessage(string methodName)
		{
			Send(methodName, false, null);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, true, value);
		}

		// Calls the method, public or private, on every script of the object. The argument is
		// passed as it is, and only to a method whose parameter takes it.
		void Send(string methodName, bool hasValue, object value)
		{
			bool received = false;
			foreach (Component c in components.OfType<MonoBehaviour>().ToList())
			{
				foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != methodName) continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 0)
						m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
					else if (p.Length == 1 && hasValue && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
						m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, new[] { value }, null);
					else
						continue;
					received = true;
					break;
				}
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object in the scene with this name.</summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && !o.destroyed);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag && o.activeInHierarchy && !o.destroyed).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		// As in Unity, a destroyed component can no longer be used.
		public Transform transform => destroyed ? throw new InvalidOperationException(GetType().Name + " was destroyed") : gameObject.transform;

		public Renderer renderer => gameObject.renderer;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public Component GetComponent(string type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	/// <summary>Positions are kept in world space; moving a parent moves its children with it.</summary>
	public class Transform : Component
	{
		Vector3 pos;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => pos;
			set
			{
				Vector3 d = value - pos;
				pos = value;
				foreach (Transform c in children) c.position = c.position + d;
			}
		}

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulerAngles)
		{
			rotation = Quaternion.Euler(rotation.eulerAngles + eulerAngles);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Rotate(eulerAngles);
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	/// <summary>A box at the object's position: localScale.x wide and localScale.z high.</summary>
	public class Collider : Component
	{
		internal bool Covers(float x, float y) =>
			Math.Abs(x - transform.position.x) * 2 <= transform.localScale.x && Math.Abs(y - transform.position.y) * 2 <= transform.localScale.z;

		internal bool Overlaps(Collider o) =>
			Math.Abs(transform.position.x - o.transform.position.x) * 2 <= transform.localScale.x + o.transform.localScale.x &&
			Math.Abs(transform.position.y - o.transform.position.y) * 2 <= transform.localScale.z + o.transform.localScale.z;
	}
}
