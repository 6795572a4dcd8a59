// Stand-in for the Unity engine's application, preferences, resources, logging, input and screen.
// Values a phone would give (screen, language, input, data folder) are set by the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		static LogCallback logCallback;

		/// <summary>The folder the host gives the app for its data.</summary>
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-persistent");
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		/// <summary>
		/// Only stored here, since frames run when the host calls Engine.Frame; in Unity it caps
		/// the frame rate.
		/// </summary>
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>Every address the app asked the system to open.</summary>
		public static readonly List<string> openedUrls = new List<string>();

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadAsync(index); }

		public static void OpenURL(string url)
		{
			// Only recorded and logged here, whereas Unity hands the address to the system to
			// open.
			openedUrls.Add(url);
			Debug.Log("OpenURL " + url);
		}

		/// <summary>
		/// Only logs the name and writes no file, whereas Unity saves a PNG screenshot.
		/// </summary>
		public static void CaptureScreenshot(string filename) { Debug.Log("CaptureScreenshot " + filename); }

		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

		internal static void Log(string message, LogType type)
		{
			logCallback?.Invoke(message, "", type);
		}
	}

	public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }

		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Out.WriteLine(type == LogType.Log ? text : type + ": " + text);
			Application.Log(text, type);
		}
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Does nothing here, while Unity's Save writes the preferences to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Resources
	{
		/// <summary>The game's Resources folder, set by the host.</summary>
		public static string folder = "Resources";

		public static Object Load(string path) { return Load(path, typeof(TextAsset)); }

		/// <summary>Text assets: the file at path with any extension.</summary>
		public static Object Load(string path, Type type)
		{
			// Types other than TextAsset always give null in this stub; Unity's Resources.Load
			// loads any asset type.
			if (!typeof(TextAsset).IsAssignableFrom(type)) return null;
			string dir = Path.GetDirectoryName(Path.Combine(folder, path));
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
				return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
			return null;
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; private set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public TextAsset(byte[] bytes) { this.bytes = bytes; }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get; set; } = Environment.MachineName.GetHashCode().ToString("x8");
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
		public static float dpi { get; set; } = 240f;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13 }

	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public class Gyroscope
	{
		public bool enabled { get; set; }
		public Vector3 gravity { get; set; }
	}

	/// <summary>Input state that the host sets; keys pressed this frame are cleared after it.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<string> buttonsUp = new HashSet<string>();
		static readonly bool[] mouseButtons = new bool[3];

		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Gyroscope gyro { get; private set; } = new Gyroscope();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetButtonUp(string name) { return buttonsUp.Contains(name); }
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void ReleaseButton(string name) { buttonsUp.Add(name); }
		public static void SetMouseButton(int button, bool down) { mouseButtons[button] = down; }

		internal static void EndFrame() { keysDown.Clear(); buttonsUp.Clear(); }

		internal static void Reset()
		{
			EndFrame();
			System.Array.Clear(mouseButtons, 0, mouseButtons.Length);
			touches = new Touch[0];
			mousePosition = Vector3.zero;
			gyro = new Gyroscope();
		}
	}

	public struct LayerMask
	{
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		/// <summary>Layer names get numbers from 8 on, the first free user layer, as they are named.</summary>
		public static int NameToLayer(string name)
		{
			int i = layers.IndexOf(name);
			if (i >= 0) return i;
			while (layers.Count < 8) layers.Add("");
			// An unknown name gets a new layer here, while Unity returns -1 for a name not set up
			// in the project.
			layers.Add(name);
			return layers.Count - 1;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.iOS { internal static class Anchor { } }
namespace UnityEngine.SocialPlatforms { internal static class Anchor { } }
