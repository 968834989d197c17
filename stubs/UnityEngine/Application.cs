// Stand-in for the Unity engine's services (namespace UnityEngine): Application, Time, Input, Screen,
// PlayerPrefs, Debug, Resources, Random and the camera, texture and physics types the code names.
// Nothing is rendered: there is no screen and no device, and a ray only meets the box colliders under its point.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>The machine it runs on (a test may make it another player's).</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate = -1;
		/// <summary>Where the program keeps its files: GAME_DATA_PATH, or a folder in the user's data folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLevel(levelName); }
		public static void Quit() { Engine.QuitRequested = true; }

		// A web page would take these calls; here they are printed.
		public static void ExternalCall(string functionName, params object[] args) { Console.WriteLine("ExternalCall: " + functionName + "(" + string.Join(", ", args) + ")"); }
		public static void ExternalEval(string script) { Console.WriteLine("ExternalEval: " + script); }

		/// <summary>Prints the address and fetches it once, as a browser would; the reply is not shown.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			try { WWW.Client().GetAsync(url).ContinueWith(t => { if (t.IsFaulted) Debug.Log(t.Exception.InnerException.Message); }); }
			catch (Exception e) { Debug.Log(e.Message); }
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float smoothDeltaTime { get { return Engine.deltaTime; } }
		public static float time { get { return Engine.time; } }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		/// <summary>The pointer in screen pixels (0, 0 at the bottom left), where the player puts it.</summary>
		public static Vector3 mousePosition;
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>The player's key press: the key is up during the next frame.</summary>
		public static void Press(KeyCode key) { up.Add(key); }
		internal static void EndFrame() { up.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
		public static int sleepTimeout;
		public static Resolution[] GetResolution { get { return new[] { new Resolution { width = width, height = height } }; } }
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	/// <summary>Kept in a file in Application.persistentDataPath, as the engine keeps them between runs.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
				return values;
			}
		}
		static void Set(string key, string value) { Values[key] = value; System.IO.File.WriteAllText(File, JsonSerializer.Serialize(values)); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue("i:" + key, out string v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { Set("i:" + key, value.ToString()); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue("s:" + key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Set("s:" + key, value); }
	}

	/// <summary>The log goes to standard error, so standard output holds only what the player shows.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>The player's table says what each Resources path holds.</summary>
	public static class Resources
	{
		public static readonly Dictionary<string, Object> table = new Dictionary<string, Object>();
		public static Object Load(string path) { return table.TryGetValue(path, out Object o) ? o : null; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		// As the engine does: min included, max excluded; a reversed range still gives a value between the two.
		public static int Range(int min, int max) { return min == max ? min : min < max ? random.Next(min, max) : min - random.Next(min - max); }
	}

	// No physics scene: a ray from the UI camera hits the enabled box colliders of active objects whose
	// box (size times the object's scale, around its position) holds the ray's point, nearest first.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			RaycastHit[] hits = RaycastAll(ray);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !go.activeInHierarchy) continue;
				Vector3 p = go.transform.position + box.center, s = go.transform.localScale;
				if (Math.Abs(ray.origin.x - p.x) * 2 < box.size.x * s.x && Math.Abs(ray.origin.y - p.y) * 2 < box.size.y * s.y)
					hits.Add(new RaycastHit { collider = box });
			}
			hits.Sort((a, b) => a.collider.transform.position.z.CompareTo(b.collider.transform.position.z));
			return hits.ToArray();
		}
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float orthographicSize = 1f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera[] allCameras { get { return Engine.objects.ConvertAll(g => g.GetComponent<Camera>()).FindAll(c => c != null && c.enabled && c.gameObject.activeInHierarchy).ToArray(); } }
		// The UI is laid out on 1280x720 with (0, 0) at the middle of the screen.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = new Vector3(position.x * 1280f / Screen.width - 640f, position.y * 720f / Screen.height - 360f, position.z) }; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Material(Shader shader) { name = shader == null ? "" : shader.name; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		byte[] png;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		// A PNG keeps its size; data that is no image gives the engine's 8x8 error texture.
		internal Texture2D(byte[] data)
		{
			width = height = 8;
			if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				png = data;
				width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			}
		}
		public void Apply() { }
		// Nothing is rendered: the screen reads as black pixels.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { png = null; }
		public byte[] EncodeToPNG() { return png ?? Png.Blank(width, height); }
	}

	// A PNG of black RGB pixels (what an unrendered screen holds).
	static class Png
	{
		public static byte[] Blank(int width, int height)
		{
			MemoryStream raw = new MemoryStream();
			using (var z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Fastest, true))
				for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 3], 0, 1 + width * 3);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			Chunk(png, "IHDR", new byte[] { (byte)(width >> 24), (byte)(width >> 16), (byte)(width >> 8), (byte)width, (byte)(height >> 24), (byte)(height >> 16), (byte)(height >> 8), (byte)height, 8, 2, 0, 0, 0 });
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
			Array.Copy(data, 0, body, 4, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1)); }
			crc ^= 0xFFFFFFFF;
			Write(s, (uint)data.Length); s.Write(body, 0, body.Length); Write(s, crc);
		}

		static void Write(Stream s, uint v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
	}

	// No handset here: a vibration is only logged.
	public static class iPhoneUtils
	{
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}

	// The Android bridge: there is no Java VM on this platform, so a call is only logged.
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args) { Debug.Log("AndroidJavaObject.Call " + methodName + "(" + string.Join(", ", args) + ")"); }
	}
}
