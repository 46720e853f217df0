// Stand-in for the Unity engine: values, assets and the device services. The device, sound,
// animation and the renderer are not here: they keep what they are given or print what was asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Texture2D : Object {
		public int width { get; private set; }
		public int height { get; private set; }
		byte[] data;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Keeps the bytes; nothing is decoded.
		public bool LoadImage(byte[] data) { this.data = data; return true; }
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public static class Resources {
		// A sprite when the build output's Resources/ folder holds an image of that name.
		public static T Load<T>(string path) where T : Object {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*") : new string[0];
			if (files.Length == 0 || typeof(T) != typeof(Sprite)) { return null; }
			Texture2D tex = new Texture2D(1, 1) { name = path };
			tex.LoadImage(File.ReadAllBytes(files[0]));
			Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			spr.name = path;
			return spr as T;
		}
	}

	public class AudioSource : Behaviour {
		public void Play() { }
	}

	public class Animator : Behaviour {
		public void SetTrigger(string name) { }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout { get; set; }
	}

	// Held in memory for the life of the process.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Array.IndexOf(Engine.keysDown, key) >= 0; }
	}

	public static class Random {
		static readonly System.Random rng = new System.Random();

		// From min to max - 1.
		public static int Range(int min, int max) { return rng.Next(min, max); }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application {
		public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "persistentData");

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// Complete when constructed: a real GET that follows http_proxy. On any failure the bytes are empty.
	public class WWW {
		public byte[] bytes { get; } = new byte[0];
		public int bytesDownloaded { get { return bytes.Length; } }

		public WWW(string url) {
			try {
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) }) {
					bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
				}
			} catch (Exception) { }
		}
	}

	public class AndroidJavaObject {
		readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName) {
			if (typeof(T) == typeof(AndroidJavaObject)) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }
			return default(T);
		}

		// No device: prints what was asked and returns the default.
		public T Call<T>(string methodName, params object[] args) {
			Console.WriteLine("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
