using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game as a new program would, with a PlayerPrefs file of its own.
public abstract class GameTest : IDisposable {
	protected readonly string prefs = Path.GetTempFileName ();

	protected GameTest () {
		Gui_controller.totalscore = 0;
		followcivilian.bloodIns = true;
		Game.Start (prefs);
	}
	public void Dispose () {
		File.Delete (prefs);
	}
	protected static void Run (params string[] commands) {
		foreach (var command in commands)
			Assert.True (Game.Command (command), command);
	}
	// What the commands print, such as the pages opened or an exception from a script.
	protected static string Printed (params string[] commands) {
		var printed = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			Run (commands);
		} finally {
			Console.SetOut (printed);
		}
		return output.ToString ();
	}
	protected static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}
	protected static void AssertFacing (string name, string target) {
		var from = GameObject.Find (name).transform;
		var to = GameObject.Find (target).transform.position - from.position;
		Assert.Equal (to.x / to.magnitude, from.forward.x, 0.01);
		Assert.Equal (to.z / to.magnitude, from.forward.z, 0.01);
	}
}
