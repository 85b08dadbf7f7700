// The start: does the host's part for the game's scripts. It builds the seven levels in the build
// order that Menu.cs gives, with the objects that their scripts' public fields need, then reads
// the player's commands from standard input and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game {
	const float FrameSeconds = 1 / 30f;
	const string Usage = "usage: wait SECONDS | key p|escape | click X Y | button METHOD | kill | gameover";
	static readonly int[] killTargets = { 2, 4, 5, 7, 9 };	// Gui_controller.killedzombies of missions 1-5

	public static void Main (string[] args) {
		var platform = RuntimePlatform.LinuxPlayer;
		var prefs = "playerprefs.txt";
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--platform")
				platform = Enum.Parse<RuntimePlatform> (args[i + 1]);
			else if (args[i] == "--prefs")
				prefs = args[i + 1];
		}
		Start (prefs, platform);
		Console.WriteLine (Show ());
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Command (line) ? Show () : Usage);
	}

	// A fresh start of the program: its saved preferences, the levels, and level 0 begun.
	public static void Start (string prefs, RuntimePlatform platform = RuntimePlatform.LinuxPlayer) {
		PlayerPrefs.Open (prefs);
		Application.platform = platform;
		Application.hasQuit = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.levels = new() { ("Menu", MenuLevel), ("Gameplay", MissionSelect) };
		for (int n = 1; n <= 5; n++) {
			int mission = n;
			Application.levels.Add (("Mission" + n, () => Mission (mission)));
		}
		Engine.Load (0);
		Engine.Frame (FrameSeconds);
	}

	// Runs one command; false when it is not one.
	public static bool Command (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		switch (words.FirstOrDefault ()) {
		case "wait" when words.Length == 2 && Number (words[1], out x):
			Frames ((int)Math.Round (x / FrameSeconds));
			return true;
		case "key" when words.Length == 2:
			Input.Press (words[1]);
			break;
		case "click" when words.Length == 3 && Number (words[1], out x) && Number (words[2], out y):
			Input.Click (x, y);
			break;
		case "button" when words.Length == 2:
			(GameObject.Find ("UI") ?? GameObject.Find ("HUD")).SendMessage (words[1]);
			break;
		case "kill" when words.Length == 1:		// what the rifle does on a hit zombie
			Gui_controller.zombieskilled++;
			GameObject.Destroy (GameObject.FindWithTag ("Zombie"));
			break;
		case "gameover" when words.Length == 1:	// what the rest of the game does to end it
			Gui_controller.gameOver = true;
			break;
		default:
			return false;
		}
		Frames (1);
		return true;
	}

	static bool Number (string word, out float value) {
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// A level loaded in the last frame is shown once it has started, as the engine first draws it.
	static void Frames (int count) {
		bool loaded = false;
		for (int i = 0; i < count && !Application.hasQuit; i++)
			loaded = Engine.Frame (FrameSeconds);
		if (loaded)
			Engine.Frame (FrameSeconds);
	}

	public static string Show () {
		var screen = new StringBuilder ();
		screen.AppendLine (FormattableString.Invariant ($"{Application.loadedLevelName} ({Application.loadedLevel})  timeScale {Time.timeScale}  volume {AudioListener.volume}"));
		screen.AppendLine ("active: " + string.Join (", ", Engine.objects.Where (o => o.activeSelf).Select (o => o.name)));
		foreach (var o in Engine.objects) {
			if (o.GetComponent<Text> () is Text text)
				screen.AppendLine (o.name + ": " + text.text);
			if (o.animation is Animation animation)
				screen.AppendLine ($"{o.name} at {o.transform.position} facing {o.transform.forward}: {animation.clip}");
		}
		return screen.ToString ().TrimEnd ();
	}

	// Sets each named GameObject field of the script to the scene object of that name, made if new.
	static void Wire (object script, params string[] names) {
		foreach (var name in names)
			script.GetType ().GetField (name).SetValue (script, GameObject.Find (name) ?? new GameObject (name));
	}

	static void MenuLevel () {
		var ui = new GameObject ("UI");
		Wire (ui.AddComponent<Menu> (), "img_menu", "img_quit");
		Wire (ui.AddComponent<quit> (), "img_menu", "img_quit");
		Wire (ui.AddComponent<soundonoff> (), "sound_on", "sound_off");
	}

	static void MissionSelect () {
		var ui = new GameObject ("UI");
		Wire (ui.AddComponent<Level_unlocking> (), "btn_mission2", "btn_mission3", "btn_mission4", "btn_mission5",
			"img_mission2", "img_mission3", "img_mission4", "img_mission5");
		ui.AddComponent<Menu> ();
	}

	static void Mission (int n) {
		var hud = new GameObject ("HUD");
		var gui = hud.AddComponent<Gui_controller> ();
		hud.AddComponent<Menu> ();
		gui.killedzombies = killTargets[n - 1];
		gui.player = new GameObject ("player") { tag = "Player" };
		new GameObject ("sight") { tag = "sight" };
		new GameObject ("AS_ActionCamera").AddComponent<Camera> ().enabled = false;
		gui.camera = new GameObject ("pause camera");
		Wire (gui, "img_pause", "img_levelfailedCivilian", "img_levelfailedZombies", "img_levelcomplete", "score_textures");
		gui.uscore = new GameObject ("uscore").AddComponent<Text> ();
		gui.ubestscore = new GameObject ("ubestscore").AddComponent<Text> ();
		gui.style = new GUIStyle ();
		gui.img_gamepause = new GUIStyle ();
		gui.customskin = new GUISkin { customStyles = new[] { new GUIStyle (), new GUIStyle () } };

		var civilians = Enumerable.Range (0, Math.Min (n, 4)).Select (i => Actor ("civilian" + (i + 1), "human", new Vector3 (3 * i, 0, 0), 3.5f)).ToArray ();
		var zombies = Enumerable.Range (0, gui.killedzombies + 1).Select (i => Actor ("zombie" + (i + 1), "Zombie", new Vector3 (3 * i - 6, 0, 40), 1)).ToArray ();
		var targets = zombies.Select (z => z.transform).ToArray ();
		foreach (var civilian in civilians) {
			var walk = civilian.AddComponent<movement> ();
			walk.Goal = new GameObject (civilian.name + " spot").transform;
			walk.Goal.position = civilian.transform.position + new Vector3 (0, 0, 4);
			walk.target = targets;
		}
		foreach (var zombie in zombies) {
			var follow = zombie.AddComponent<followcivilian> ();
			follow.goal = civilians.Select (c => c.transform).ToArray ();
			follow.human = civilians;
			follow.dist1 = 5;
			follow.dist2 = 1.5f;
			follow.dist3 = 3;
		}
	}

	static GameObject Actor (string name, string tag, Vector3 position, float speed) {
		var actor = new GameObject (name) { tag = tag };
		actor.transform.position = position;
		actor.AddComponent<Animation> ();
		actor.AddComponent<NavMeshAgent> ().speed = speed;
		return actor;
	}
}
