// Stand-in for the Unity engine's Application, Time, Screen, SystemInfo, Debug, PlayerPrefs,
// Resources, Handheld and WWW: the device and its storage as this host has them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// From the PERSISTENT_DATA_PATH setting, else ./persistent; created when missing.
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p))
					p = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		/// <summary>
		/// Always Android here, whereas Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isLoadingLevel { get { return EngineHost.loads.Count > 0; } }

		public static NetworkReachability internetReachability
		{
			get { return EngineHost.Online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		// Applied at the end of the frame; an unknown scene logs an error and loads nothing.
		public static void LoadLevel(int index) { EngineHost.QueueLoad(index, null, false); }
		public static void LoadLevel(string name) { EngineHost.QueueLoad(-1, name, false); }
		public static void LoadLevelAdditive(string name) { EngineHost.QueueLoad(-1, name, true); }

		/// <summary>
		/// Only recorded here, whereas Unity hands the URL to the device's browser or handler.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.Record("open url " + url); }
		public static void Quit() { EngineHost.Record("quit"); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; private set; }

		internal static void BeginFrame()
		{
			frameCount++;
			// Every frame lasts a fixed 0.02 seconds times timeScale, whereas Unity measures how
			// long the frame really took.
			deltaTime = EngineHost.FrameTime * timeScale;
			time += deltaTime;
			unscaledTime += EngineHost.FrameTime;
			timeSinceLevelLoad += deltaTime;
		}

		internal static void Reset()
		{
			timeScale = 1;
			time = deltaTime = unscaledTime = timeSinceLevelLoad = 0;
			frameCount = 0;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable fields here, whereas in Unity these are read-only properties of the real
		/// display.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static float dpi = 320;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Unity stand-in on " + Environment.MachineName; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string graphicsDeviceName { get { return "none (no rendering)"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsShaderLevel { get { return 0; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { EngineHost.Record("vibrate"); }
	}

	// Written to the console only when the UNITY_LOG setting is there; errors are kept in EngineHost.Errors.
	public static class Debug
	{
		static void Write(string kind, object message)
		{
			if (Environment.GetEnvironmentVariable("UNITY_LOG") != null)
				Console.Out.WriteLine(kind + message);
		}

		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogError(object message) { EngineHost.Errors.Add("" + message); Write("Error: ", message); }
		public static void LogError(object message, Object context) { LogError(message); }

		// Always on the error stream: a script threw.
		public static void LogException(Exception e)
		{
			EngineHost.Errors.Add(e.ToString());
			Console.Error.WriteLine("Exception: " + e);
		}
	}

	// Kept in playerprefs.txt under persistentDataPath, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get { if (values == null) Load(); return values; }
		}

		internal static void Load()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath)) {
				string[] p = line.Split('\t');
				if (p.Length != 3)
					continue;
				string v = Uri.UnescapeDataString(p[2]);
				values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Written to disk at once on each set, whereas Unity writes PlayerPrefs only on
			// PlayerPrefs.Save or when the application quits.
			Save();
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> e in Values) {
				string kind = e.Value is int ? "i" : "s";
				string v = Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				lines.Add(kind + "\t" + Uri.EscapeDataString(e.Key) + "\t" + Uri.EscapeDataString(v));
			}
			File.WriteAllLines(FilePath, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	// Text assets from Resources/<name>.txt next to the game's assemblies.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			// Only .txt files load, as TextAsset, and a request for any other type gives null,
			// whereas Unity also loads textures, prefabs and other asset types.
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) || !File.Exists(file))
				return null;
			return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}

		/// <summary>
		/// Does nothing here, whereas Unity frees loaded assets that nothing references.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	// Keeps the url and the body; sends nothing.
	public class WWW
	{
		public string url { get; private set; }
		public byte[] postData { get; private set; }

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			this.postData = postData;
			EngineHost.Record("www " + url);
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}
}
