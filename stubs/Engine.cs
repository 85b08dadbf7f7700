// Stand-in for the Unity engine: the frame that the host calls, levels, input, time, screen,
// saved preferences and audio, with only the members that the game's scripts, the example and
// the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();	// the scene
		internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject> ();
		internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static double time;	// scaled seconds

		// One frame of that many unscaled seconds. True when it ended by loading a level.
		public static bool Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (var behaviour in Behaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (var behaviour in Behaviours ())
				Call (behaviour, "Update");
			foreach (var agent in objects.Where (o => o.activeSelf).Select (o => o.GetComponent<NavMeshAgent> ()).Where (a => a && a.enabled)) {
				var to = agent.destination - agent.transform.position;
				var step = agent.speed * Time.deltaTime;
				agent.transform.position = to.magnitude <= step ? agent.destination : agent.transform.position + to * (step / to.magnitude);
			}
			foreach (var invoke in invokes.Where (i => i.due <= time + 1e-6).OrderBy (i => i.due).ToList ()) {
				invokes.Remove (invoke);
				if (invoke.behaviour)
					Call (invoke.behaviour, invoke.method);
			}
			foreach (var behaviour in Behaviours ())
				Call (behaviour, "OnGUI");
			foreach (var gameObject in doomed)
				Remove (gameObject);
			doomed.Clear ();
			var level = Application.next;
			if (level != null)
				Load (level.Value);
			Input.keys.Clear ();
			Input.click = null;
			return level != null;
		}

		// Replaces the scene with the level that its builder makes.
		public static void Load (int level) {
			foreach (var gameObject in objects.ToList ())
				Remove (gameObject);
			doomed.Clear ();
			invokes.Clear ();
			Application.next = null;
			Application.loadedLevel = level;
			Application.loadedLevelName = Application.levels[level].name;
			Application.levels[level].build ();
		}

		static void Remove (GameObject gameObject) {
			gameObject.destroyed = true;
			gameObject.components.ForEach (c => c.destroyed = true);
			objects.Remove (gameObject);
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}

		// Calls a message by name, private or public, without parameters. An exception is printed
		// as the engine's console would, and the frame goes on.
		internal static bool Call (MonoBehaviour behaviour, string method) {
			var found = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (found == null)
				return false;
			try {
				found.Invoke (behaviour, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static readonly HashSet<string> keys = new HashSet<string> ();
		internal static (float x, float y)? click;

		public static bool GetKeyDown (string name) {
			return keys.Contains (name);
		}
		public static bool GetKeyDown (KeyCode key) {
			return GetKeyDown (key.ToString ().ToLowerInvariant ());
		}
		// The host's input, seen by the next frame.
		public static void Press (string name) {
			keys.Add (name);
		}
		public static void Click (float x, float y) {
			click = (x, y);
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static List<(string name, Action build)> levels = new List<(string, Action)> ();	// in build order
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool hasQuit;		// the host stops after this frame
		internal static int? next;

		public static void LoadLevel (int index) {
			next = index;
		}
		public static void LoadLevel (string name) {
			next = levels.FindIndex (l => l.name == name);
		}
		public static void Quit () {
			hasQuit = true;
		}
		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	// Kept in a text file, one key and value a line, so that values outlive the program.
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, string> values;

		public static void Open (string path) {
			file = path;
			values = null;
		}
		static Dictionary<string, string> Values => values ??= File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('\t', 2)).ToDictionary (p => p[0], p => p[1])
			: new Dictionary<string, string> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return Values.TryGetValue (key, out var value) && int.TryParse (value, out var number) ? number : defaultValue;
		}
		public static void SetInt (string key, int value) {
			Values[key] = value.ToString ();
		}
		public static string GetString (string key) {
			return Values.TryGetValue (key, out var value) ? value : "";
		}
		public static void SetString (string key, string value) {
			Values[key] = value;
		}
		public static bool HasKey (string key) {
			return Values.ContainsKey (key);
		}
		public static void Save () {
			File.WriteAllLines (file, Values.Select (p => p.Key + "\t" + p.Value));
		}
	}
}
