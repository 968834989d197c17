// Stand-in for the Unity engine's player loop: Awake/OnEnable/Start/Update on scripts, coroutines,
// Invoke, destruction at the end of the frame, cloning (Instantiate) and level loading. The player
// (example/Player.cs) runs frames through Engine.Frame and builds scenes through Engine.SceneBuilder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time }); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value);
			IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return Engine.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(c => c.owner == this && c.methodName == methodName); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(c => c == routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(c => c.owner == this); }
	}

	public class YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal float wake;
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static List<MonoBehaviour> deferredAwake;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double lastFrame;
		static string pendingLevel;
		static AsyncOperation pendingOperation;

		internal static float time;
		internal static float deltaTime;
		/// <summary>Set by the player: builds the named scene (its objects and their wiring).</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Set when Application.Quit was called.</summary>
		public static bool QuitRequested;
		public static int FrameCount;

		/// <summary>Runs one frame: Start, Update, Invoke, coroutines, destruction, then a pending level load.</summary>
		public static void Frame()
		{
			double now = clock.Elapsed.TotalSeconds;
			deltaTime = FrameCount == 0 ? 0f : (float)Math.Min(now - lastFrame, 0.333);
			lastFrame = now;
			time += deltaTime;
			FrameCount++;

			// What a Start makes starts in the same frame, before any Update (as in Unity).
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour mb = behaviours[i];
				if (pendingLevel != null) break;
				if (!Runs(mb) || mb.started) continue;
				mb.started = true;
				Call(mb, "Start", true);
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (pendingLevel != null) break;
				if (Runs(mb) && mb.started) Call(mb, "Update", false);
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (pendingLevel != null) break;
				if (i.due > time || !invokes.Remove(i) || i.target.destroyed) continue;
				Call(i.target, i.method, false);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (pendingLevel != null) break;
				if (!c.done && Ready(c)) Step(c);
			}
			DestroyPending();
			Input.EndFrame();
			if (pendingLevel != null) LoadPendingLevel();
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

		/// <summary>Creates objects with Awake held back until build returns (as a scene file loads).</summary>
		public static void Build(Action build)
		{
			List<MonoBehaviour> outer = deferredAwake;
			deferredAwake = new List<MonoBehaviour>();
			List<MonoBehaviour> created = deferredAwake;
			try { build(); }
			finally { deferredAwake = outer; }
			foreach (MonoBehaviour mb in created) Added(mb);
		}

		internal static void Created(GameObject go)
		{
			if (makingAsset) go.isAsset = true;
			else objects.Add(go);
		}

		internal static void Added(MonoBehaviour mb)
		{
			if (deferredAwake != null) { deferredAwake.Add(mb); return; }
			behaviours.Add(mb);
			if (mb.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake", false);
			if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable", false);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (mb.gameObject.activeInHierarchy != nowActive || !behaviours.Contains(mb)) continue;
				if (nowActive && !mb.awoken) Wake(mb);
				else if (mb.enabled) EnabledChanged(mb, nowActive);
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
		{
			if (!mb.awoken) return;
			if (!enabled) StopCoroutines(c => c.owner == mb);
			Call(mb, enabled ? "OnEnable" : "OnDisable", false);
		}

		// ---- messages --------------------------------------------------------------------------

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>The named method, preferring one that takes the value (when given) over one that takes nothing.</summary>
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			int want = value == null ? 0 : 1;
			MethodInfo m = Lookup(type, name, want);
			if (m == null) m = Lookup(type, name, 1 - want);
			if (m != null && m.GetParameters().Length == 1 && value != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return null;
			return m;
		}

		static MethodInfo Lookup(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
			methods[(type, name, parameters)] = found;
			return found;
		}

		// A script's own message; an exception is logged and the frame goes on, as in the engine.
		static void Call(MonoBehaviour mb, string name, bool mayBeCoroutine)
		{
			MethodInfo m = Lookup(mb.GetType(), name, 0);
			if (m == null) return;
			try
			{
				object result = m.Invoke(mb, null);
				if (mayBeCoroutine && result is IEnumerator routine) StartCoroutine(mb, routine, name);
			}
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		// ---- coroutines ------------------------------------------------------------------------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			if (!owner.gameObject.activeInHierarchy) { Debug.Log("Coroutine couldn't be started: " + owner.name + " is inactive"); c.done = true; return c; }
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines.ToArray()) if (which(c)) { c.done = true; coroutines.Remove(c); }
		}

		static bool Ready(Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); return false; }
			object wait = c.routine.Current;
			if (wait is WWW www) return www.isDone;
			if (wait is Coroutine inner) return inner.done;
			if (wait is AsyncOperation op) return op.isDone;
			return time >= c.wake;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.Log(e); more = false; }
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			c.wake = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
			// null and WaitForEndOfFrame resume in the next frame.
			if (c.routine.Current == null || c.routine.Current is WaitForEndOfFrame) c.wake = time + 1e-6f;
		}

		// ---- destruction and cloning -----------------------------------------------------------

		internal static void Destroy(Object obj, bool immediate)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (immediate) Remove(obj);
			else if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void DestroyPending()
		{
			while (toDestroy.Count > 0)
			{
				Object obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				Remove(obj);
			}
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				foreach (Component c in go.components.ToArray()) Remove(c);
				go.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
				return;
			}
			if (obj is MonoBehaviour mb)
			{
				if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", false);
				if (mb.awoken) Call(mb, "OnDestroy", false);
				StopCoroutines(c => c.owner == mb);
				invokes.RemoveAll(i => i.target == mb);
				behaviours.Remove(mb);
			}
			obj.destroyed = true;
			if (obj is Component comp) comp.gameObject.components.Remove(comp);
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<MonoBehaviour> created = new List<MonoBehaviour>();
			GameObject copy = CloneTree(original, null, map, created);
			foreach (Object o in map.Values)
				if (o is Component c && !(o is Transform)) Remap(c, map);
			foreach (MonoBehaviour mb in created) Added(mb);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map, List<MonoBehaviour> created)
		{
			GameObject copy = new GameObject(original.name) { active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			Transform t = copy.transform, o = original.transform;
			t.parent = parent;
			t.localPosition = o.localPosition; t.localScale = o.localScale; t.localRotation = o.localRotation; t.localEulerAngles = o.localEulerAngles;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)c.Copy();
				if (cc is MonoBehaviour mb) { mb.awoken = mb.started = false; created.Add(mb); }
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in o.children.ToArray()) CloneTree(child.gameObject, t, map, created);
			return copy;
		}

		// Fields that point into the copied tree point at the copies; lists get their own copy.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Array a && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(c, Activator.CreateInstance(f.FieldType, list));
				}
		}

		// ---- scene wiring ----------------------------------------------------------------------

		/// <summary>
		/// What a scene file holds for a script: each public or [SerializeField] field of a GameObject or
		/// Component type that is still null gets the scene's object of that type when the scene has one
		/// (scene), else a new child named after the field holding that component; an array gets the
		/// length that length(field) names, each element such a child (field name and index).
		/// </summary>
		public static void Wire(Component c, Func<FieldInfo, int> length, Func<Type, Component> scene, int depth = 0)
		{
			if (depth > 3) return;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
					Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
					if (!(type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract))) continue;
					if (!f.FieldType.IsArray)
					{
						Component existing = type == typeof(GameObject) ? null : scene(type);
						f.SetValue(c, existing != null ? existing : Child(c, f.Name, type, length, scene, depth));
						continue;
					}
					Array a = Array.CreateInstance(type, length(f));
					for (int i = 0; i < a.Length; i++) a.SetValue(Child(c, f.Name + i, type, length, scene, depth), i);
					f.SetValue(c, a);
				}
		}

		static bool makingAsset;

		/// <summary>
		/// A prefab asset: an object that is not in the scene and runs nothing; Instantiate makes live
		/// copies of it. Its scripts are wired as a scene's are.
		/// </summary>
		public static GameObject Prefab(string name, Func<FieldInfo, int> length, Func<Type, Component> scene, params Type[] components)
		{
			makingAsset = true;
			try
			{
				GameObject go = new GameObject(name);
				foreach (Type type in components) Wire(go.AddComponent(type), length, scene);
				return go;
			}
			finally { makingAsset = false; }
		}

		static object Child(Component parent, string name, Type type, Func<FieldInfo, int> length, Func<Type, Component> scene, int depth)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			Component c = go.AddComponent(type);
			Wire(c, length, scene, depth + 1);
			return c;
		}

		// ---- levels ----------------------------------------------------------------------------

		internal static AsyncOperation RequestLevel(string name)
		{
			pendingLevel = name;
			return pendingOperation = new AsyncOperation();
		}

		/// <summary>Loads a level now: what was not kept on load goes, the new scene is built.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = null;
			DestroyPending();
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) Remove(go);
			Application.loadedLevelName = name;
			Build(() => SceneBuilder?.Invoke(name));
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.awoken) { MethodInfo m = Lookup(mb.GetType(), "OnLevelWasLoaded", 1); if (m != null) m.Invoke(mb, new object[] { 0 }); }
		}

		static void LoadPendingLevel()
		{
			AsyncOperation op = pendingOperation;
			LoadLevel(pendingLevel);
			op.isDone = true;
		}
	}
}
