// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs, Time, Random, Debug, Input, Screen,
// Resources/TextAsset and SystemLanguage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum SystemLanguage { English, Japanese, Unknown }

	public static class Application
	{
		public static string persistentDataPath { get; internal set; }
		public static SystemLanguage systemLanguage { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { EngineHost.levelToLoad = name; }

		internal static string capture;

		// Writes a blank placeholder image (1x1 PNG) under persistentDataPath at the end of the frame.
		public static void CaptureScreenshot(string filename) { capture = filename; }

		internal static void WriteCapture()
		{
			if (capture == null) return;
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, capture),
				Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGNgYGAAAAAEAAH2FzhVAAAAAElFTkSuQmCC"));
			capture = null;
		}
	}

	// int, float and string values in a file under persistentDataPath, written on each change.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		sealed class Saved
		{
			public Dictionary<string, int> Int { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Float { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> String { get; set; } = new Dictionary<string, string>();
		}

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			Saved s = JsonSerializer.Deserialize<Saved>(File.ReadAllText(FilePath));
			foreach (KeyValuePair<string, int> p in s.Int) values[p.Key] = p.Value;
			foreach (KeyValuePair<string, float> p in s.Float) values[p.Key] = p.Value;
			foreach (KeyValuePair<string, string> p in s.String) values[p.Key] = p.Value;
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			Save();
		}

		static void Save()
		{
			Saved s = new Saved();
			foreach (KeyValuePair<string, object> p in values)
			{
				if (p.Value is int) s.Int[p.Key] = (int)p.Value;
				else if (p.Value is float) s.Float[p.Key] = (float)p.Value;
				else s.String[p.Key] = (string)p.Value;
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(s));
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;

		internal static void Reset() { now = 0; timeScale = 1f; deltaTime = EngineHost.FrameStep; }
		/// <summary>
		/// Every frame lasts exactly FrameStep times timeScale in this stub, unlike Unity, where
		/// deltaTime follows real frame time.
		/// </summary>
		internal static void Advance() { deltaTime = EngineHost.FrameStep * timeScale; now += deltaTime; }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0 until InitState, so runs repeat exactly; Unity seeds its generator
		/// randomly at startup.
		/// </summary>
		static System.Random rng = new System.Random(0);

		internal static void InitState(int seed) { rng = new System.Random(seed); }
		// max excluded
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		// max included
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Print("log " + message); }
		public static void LogWarning(object message) { EngineHost.Print("warning " + message); }
		public static void LogError(object message) { EngineHost.Print("error " + message); }
	}

	public static class Input
	{
		internal static bool pressed, down;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can ever be down in this stub; Unity reports the other mouse buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		// A text asset from the Resources folder beside the program: Resources/<path>.txt.
		public static Object Load(string path)
		{
			// Only .txt files are found, as TextAssets; Unity's Resources.Load also returns
			// sprites, prefabs and other asset types.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file)) return null;
			TextAsset t = new TextAsset { text = File.ReadAllText(file) };
			t.name = Path.GetFileName(path);
			return t;
		}
		/// <summary>
		/// An empty body in this stub; Unity's version unloads unreferenced assets and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
