// Stand-in for the Unity engine (namespace UnityEngine): objects, game objects, components and the
// transform hierarchy. Only the members the game's code calls, plus the engine's own duties (messages,
// activation, destruction, cloning). Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name;
		/// <summary>A component's name is its game object's.</summary>
		public virtual string name { get { return m_name; } set { m_name = value; } }
		internal bool destroyed;
		internal object Copy() { return MemberwiseClone(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object x, Object y) { return IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>The components of that type on active objects (with includeInactive, on all objects).</summary>
		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && (includeInactive || go.activeInHierarchy))
					foreach (Component c in go.components) if (!c.destroyed && c is T t) found.Add(t);
			return found.ToArray();
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj, false); }
		public static void DestroyImmediate(Object obj) { Engine.Destroy(obj, true); }
		public static void DestroyObject(Object obj) { Engine.Destroy(obj, false); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		// A copy of a game object (its children and components with their field values; references to
		// objects inside the copied tree point at the copies). A component copies its game object.
		public static Object Instantiate(Object original)
		{
			if (original is Component c) return Engine.Clone(c.gameObject).GetComponent(c.GetType());
			if (original is GameObject go) return Engine.Clone(go);
			return original;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keepOnLoad;
		internal bool isAsset;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.Created(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		// The animation clips are art that is not here: an object whose animation is asked for has one.
		public Animation animation { get { return GetComponent<Animation>() ?? AddComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour mb && !isAsset) Engine.Added(mb);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>() where T : Component
		{
			foreach (T c in GetComponentsInChildren<T>(false)) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : Component
		{
			if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) return;
			foreach (Component c in go.components) if (!c.destroyed && c is T t) found.Add(t);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		// As the engine does: every script on this object that has the method gets the call (none while
		// the object is inactive); a method without parameters is called without the value.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					MethodInfo m = Engine.FindMethod(c.GetType(), methodName, value);
					if (m == null) continue;
					received = true;
					m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		// By name, or by path "a/b/c" from a root object; active objects only.
		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
				Transform t = go.transform;
				int i = path.Length - 2;
				while (i >= 0 && t.parent != null && t.parent.name == path[i]) { t = t.parent; i--; }
				if (i < 0 && (path.Length == 1 || t.parent == null)) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>A component's tag is its game object's.</summary>
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Transform : Component, System.Collections.IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform m_parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (m_parent != null) m_parent.children.Remove(this);
				m_parent = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public System.Collections.IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// No renderer: the world position is the sum of the local positions up the hierarchy.
		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}
		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
		public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEulerAngles + eulerAngles; }

		// A child by name, or a path "a/b" below this transform.
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform Find(string name) { return FindChild(name); }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy) Engine.EnabledChanged(mb, value);
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size;
	}

	public class Animation : Behaviour
	{
		// No animation clips here: a clip ends as soon as it starts.
		public bool isPlaying { get { return false; } }
		public bool Play(string animation) { return true; }
		public void Stop() { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
