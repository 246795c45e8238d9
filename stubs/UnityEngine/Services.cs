// Stand-in for the Unity engine's services (not Unity's code): PlayerPrefs, input, screen, time,
// application, audio listener, camera, yield instructions and the small enums the scripts use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>Kept in memory; Load and Save keep them in one file, as Unity keeps them on disk.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return prefs.ContainsKey(key) && prefs[key] is int ? (int)prefs[key] : 0; }
		public static string GetString(string key) { return prefs.ContainsKey(key) && prefs[key] is string ? (string)prefs[key] : ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }

		public static void Load(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p[1] == "i") prefs[p[0]] = int.Parse(p[2]); else prefs[p[0]] = p[2];
			}
		}

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (var p in prefs) lines.Add(p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Input
	{
		internal static bool held, up;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 720, height = 1280;
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60, fixedDeltaTime = 0.02f;
	}

	/// <summary>OpenURL and Quit are recorded, not acted on; an opened address is also written to standard error.</summary>
	public static class Application
	{
		public static string bundleIdentifier = "";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate;
		public static List<string> openedURLs = new List<string>();
		public static bool quitRequested;
		public static void OpenURL(string url) { openedURLs.Add(url); MonoBehaviour.print("OpenURL " + url); }
		public static void Quit() { quitRequested = true; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (o.GetComponent<Camera>() != null) return o.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public enum SystemLanguage { English, Korean, Japanese }

	public enum KeyCode { Escape }
}
