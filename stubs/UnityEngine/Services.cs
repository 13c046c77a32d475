// Stand-in for Unity's services: time, logging, saved settings (PlayerPrefs, kept in a text file),
// Resources (files beside the build and prefabs the host registers), URLs and random numbers. Not
// Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime;
		internal static float time;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
		public static void LogWarning (object message) => Console.WriteLine("Warning: " + message);
		public static void LogError (object message) => Console.WriteLine("Error: " + message);
	}

	public static class Application {
		public static void OpenURL (string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range (int min, int max) => random.Next(min, max);
	}

	/// <summary>
	/// One key=value a line in PlayerPrefs.txt, or in the file that the PLAYERPREFS environment
	/// variable names; written on every Set.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string file;

		internal static void Reload () {
			values = null;
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static bool HasKey (string key) => Values.ContainsKey(key);
		public static string GetString (string key) => Values.TryGetValue(key, out var value) ? value : "";
		public static int GetInt (string key) => int.TryParse(GetString(key), out var value) ? value : 0;
		public static void SetInt (string key, int value) => SetString(key, value.ToString());

		public static void SetString (string key, string value) {
			Values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>
		/// For the host: the object becomes a prefab asset under that path, out of the scene.
		/// </summary>
		public static void Register (string path, GameObject prefab) {
			prefabs[path] = prefab;
			Engine.Remove(prefab);
		}

		public static Object Load (string path) => Load<Object>(path);

		public static T Load<T> (string path) where T : Object {
			if (prefabs.TryGetValue(path, out var prefab))
				return prefab as T;
			var svg = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".svg");
			return File.Exists(svg) ? SVGImporter.SVGAsset.Read(svg) as T : null;
		}

		public static ResourceRequest LoadAsync<T> (string path) where T : Object => new ResourceRequest { asset = Load<T>(path), frame = Engine.frame };
	}

	/// <summary>
	/// Done from the next frame on.
	/// </summary>
	public class ResourceRequest {
		internal int frame;

		public Object asset { get; internal set; }
		public bool isDone => Engine.frame > frame;
	}
}
