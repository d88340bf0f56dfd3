// Stand-in for the Unity engine (not Unity's code): its static services, only as far as the game's
// scripts and the example use them. Saved values live in memory; a scene load, a sound or a log
// line is printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();

		/// <summary>Not in Unity: every key with its value, for the host to print.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All => values;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 800;
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Scaled seconds since the start; it stands still while timeScale is 0.</summary>
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static bool down;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>True in the one frame after the host sends a click.</summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
	}

	/// <summary>There are no scene files here: a load records and prints the scene asked for.</summary>
	public static class Application
	{
		static readonly List<string> levels = new List<string>();

		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel => levels.IndexOf(loadedLevelName);

		public static void LoadLevel(int index) => LoadLevel(levels[index]);

		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
				levels.Add(name);
			loadedLevelName = name;
			Debug.Log("Application.LoadLevel " + name);
		}
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("AudioSource plays " + (clip ? clip.name : "no clip"));
	}

	public static class Resources
	{
		/// <summary>The clip of that name in the Resources folder beside the program, null when there is none.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new AudioClip { name = path } : null;
		}
	}
}
