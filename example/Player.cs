// The start: does the engine's part that a scene file and a user would do. It loads the first scene,
// runs frames (about 30 a second) and takes one command a line from standard input:
//   click NAME | point NAME | drag NAME NAME | send CLASS METHOD [ARG] | type CLASS.FIELD TEXT | key KEYCODE | wait SECONDS | show | quit
// (click, point and drag take a name or a path a/b/c; a/b#2 is the second child named b; CLASS.FIELD#2 is
// the second object of a script's array field)
// (type clears the input, then types the text a character at a time)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Player
{
	const float FrameTime = 1f / 30f;
	static readonly BlockingCollection<string> commands = new BlockingCollection<string>();
	static float waitUntil;
	static GameObject hovered;

	public static int Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--gamecode") gPTBuffer.GAMECODE = int.Parse(args[i + 1]);
		Start();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null) commands.Add(line);
			commands.CompleteAdding();
		}) { IsBackground = true };
		reader.Start();
		Run();
		return 0;
	}

	/// <summary>Loads the first scene, as the engine does when the program starts.</summary>
	public static void Start()
	{
		Server.Servers.Start();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel("SCScreenSet");
	}

	// Frames until the input ends (or quit), taking the next command whenever no wait is running.
	static void Run()
	{
		while (!Engine.QuitRequested)
		{
			if (Time.time >= waitUntil && commands.TryTake(out string command)) { if (!Execute(command)) break; }
			else if (Time.time >= waitUntil && commands.IsCompleted) break;
			Engine.Frame();
			Thread.Sleep((int)(FrameTime * 1000));
		}
	}

	/// <summary>Runs frames for the given seconds of game time.</summary>
	public static void Wait(float seconds)
	{
		float end = Time.time + seconds;
		while (Time.time < end && !Engine.QuitRequested) { Engine.Frame(); Thread.Sleep((int)(FrameTime * 1000)); }
	}

	/// <summary>One command of the player's input; false ends the player.</summary>
	public static bool Execute(string line)
	{
		string[] part = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (part.Length == 0) return true;
		string rest = part.Length > 1 ? part[1] : "";
		switch (part[0])
		{
			case "quit": return false;
			case "wait": waitUntil = Time.time + float.Parse(rest, CultureInfo.InvariantCulture); break;
			case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); break;
			case "click": Click(rest); break;
			case "point": Point(rest); break;
			case "drag": Drag(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries)); break;
			case "send": Send(rest.Split(' ', 3)); break;
			case "type": Type(rest); break;
			case "show": Show(Console.Out); break;
			default: Console.WriteLine("unknown command: " + part[0]); break;
		}
		return true;
	}

	// NGUI's click: a disabled button or collider takes none; OnClick reaches every script on the object.
	static void Click(string name)
	{
		GameObject go = Resolve(name);
		if (go == null || !Visible(go.transform)) { Console.WriteLine("no object " + name); return; }
		Collider collider = go.GetComponent<Collider>();
		UIButtonColor button = go.GetComponent<UIButtonColor>();
		UIImageButton image = go.GetComponent<UIImageButton>();
		if ((collider != null && !collider.enabled) || (button != null && !button.isEnabled) || (image != null && !image.isEnabled))
		{
			Console.WriteLine(name + " is disabled");
			return;
		}
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}

	// NGUI's hover: the pointer leaves what it was over (OnHover false) and comes over the object (OnHover true).
	static void Point(string name)
	{
		GameObject go = Resolve(name);
		if (go == null || !Visible(go.transform)) { Console.WriteLine("no object " + name); return; }
		if (hovered != null) hovered.SendMessage("OnHover", false, SendMessageOptions.DontRequireReceiver);
		hovered = go;
		Input.mousePosition = ScreenPoint(go.transform.position);
		go.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
	}

	// NGUI's drag: the pointer goes down on what lies under the first object, moves onto the second
	// (the pressed object gets OnDrag, and a frame passes) and lets go there.
	static void Drag(string[] a)
	{
		GameObject from = a.Length == 2 ? Resolve(a[0]) : null, to = from == null ? null : Resolve(a[1]);
		if (to == null) { Console.WriteLine("drag: no object " + (from == null ? a[0] : a[1])); return; }
		Input.mousePosition = ScreenPoint(from.transform.position);
		RaycastHit[] hits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition));
		if (hits.Length == 0) { Console.WriteLine(a[0] + " takes no drag"); return; }
		GameObject pressed = hits[0].collider.gameObject;
		pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Vector3 start = Input.mousePosition;
		Input.mousePosition = ScreenPoint(to.transform.position);
		pressed.SendMessage("OnDrag", new Vector2(Input.mousePosition.x - start.x, Input.mousePosition.y - start.y), SendMessageOptions.DontRequireReceiver);
		Wait(2 * FrameTime);
		pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
	}

	// Where a world position is on the screen: the UI is laid out on 1280x720 around the middle.
	static Vector3 ScreenPoint(Vector3 world)
	{
		return new Vector3((world.x + 640f) * Screen.width / 1280f, (world.y + 360f) * Screen.height / 720f, 0f);
	}

	// An object by name or path a/b/c; NAME#N is the N-th (from 1) of the children of that name, and
	// CLASS.FIELD#N the N-th object of that script's array field.
	static GameObject Resolve(string path)
	{
		int dot = path.IndexOf('.');
		if (dot > 0) return Element(path.Substring(0, dot), path.Substring(dot + 1).Split('#'));
		if (path.IndexOf('#') < 0) return GameObject.Find(path);
		int slash = path.LastIndexOf('/');
		string[] last = path.Substring(slash + 1).Split('#');
		GameObject parent = slash < 0 ? null : GameObject.Find(path.Substring(0, slash));
		if (parent == null || !int.TryParse(last[1], out int n)) return null;
		foreach (Transform child in parent.transform)
			if (child.name == last[0] && child.gameObject.activeInHierarchy && --n == 0) return child.gameObject;
		return null;
	}

	static GameObject Element(string className, string[] field)
	{
		MonoBehaviour target = Find(className);
		FieldInfo f = target == null ? null : target.GetType().GetField(field[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		Array array = f == null ? null : f.GetValue(target) as Array;
		if (array == null || field.Length < 2 || !int.TryParse(field[1], out int n) || n < 1 || n > array.Length) return null;
		Component c = array.GetValue(n - 1) as Component;
		return c == null || !c.gameObject.activeInHierarchy ? null : c.gameObject;
	}

	// The scene's script of that class; an editor-wired button reaches it on a hidden object too.
	static MonoBehaviour Find(string className)
	{
		foreach (bool hidden in new[] { false, true })
			foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(hidden))
				if (mb.GetType().Name == className) return mb;
		Console.WriteLine("no " + className + " in the scene");
		return null;
	}

	// The message a button wired in the editor would send to that component (with the button's object).
	static void Send(string[] a)
	{
		if (a.Length < 2) { Console.WriteLine("send CLASS METHOD [ARG]"); return; }
		MonoBehaviour target = Find(a[0]);
		if (target == null) return;
		for (System.Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
		foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			if (m.Name != a[1]) continue;
			ParameterInfo[] p = m.GetParameters();
			if (p.Length > 1) continue;
			object[] args = p.Length == 0 ? null : new[] { Argument(p[0].ParameterType, a.Length > 2 ? a[2] : null, target) };
			try
			{
				object result = m.Invoke(target, args);
				if (result is System.Collections.IEnumerator routine) target.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }	// as the engine's messages do
			return;
		}
		Console.WriteLine("no method " + a[1] + " on " + a[0]);
	}

	static object Argument(System.Type type, string text, MonoBehaviour target)
	{
		if (type == typeof(GameObject)) return text == null ? target.gameObject : GameObject.Find(text);
		if (type == typeof(string)) return text;
		if (type.IsEnum) return Enum.Parse(type, text, true);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static void Type(string rest)
	{
		string[] a = rest.Split(' ', 2);
		string[] cf = a[0].Split('.');
		MonoBehaviour target = cf.Length == 2 ? Find(cf[0]) : null;
		if (target == null) return;
		FieldInfo f = target.GetType().GetField(cf[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		UIInput input = f == null ? null : f.GetValue(target) as UIInput;
		if (input == null) { Console.WriteLine("no input " + a[0]); return; }
		input.value = "";
		input.Type(a.Length > 1 ? a[1] : "");
	}

	/// <summary>The scene's name, then each visible label and input as path: text.</summary>
	public static void Show(TextWriter output)
	{
		output.WriteLine("[" + Application.loadedLevelName + "]");
		HashSet<UILabel> inputLabels = new HashSet<UILabel>();
		foreach (UIInput input in UnityEngine.Object.FindObjectsOfType<UIInput>())
			if (input.label != null) inputLabels.Add(input.label);
		foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (!mb.enabled || !Visible(mb.transform)) continue;
			if (mb is UIInput input) output.WriteLine(Path(mb.transform) + " (input): " + input.value);
			else if (mb is UILabel label && !inputLabels.Contains(label) && label.text.Length > 0 && label.alpha > 0f) output.WriteLine(Path(mb.transform) + ": " + label.text);
		}
	}

	// NGUI hides a dialog by moving its panel behind the screen (a negative depth).
	static bool Visible(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null && panel.depth < 0) return false;
		}
		return true;
	}

	/// <summary>The path of an object, as click, point and drag take it.</summary>
	public static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
