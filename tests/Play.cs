using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the scene as the example builds it, with PlayerPrefs in a file of the tests' own.
/// </summary>
static class Play {
	static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");

	public static GameOperation Operation => Find("GameMaster").GetComponent<GameOperation>();

	/// <summary>
	/// A new scene; with fresh, no saved PlayerPrefs. Nothing has run until Run.
	/// </summary>
	public static void New (bool fresh = true) {
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
		if (fresh)
			File.Delete(Prefs);
		Engine.Reset();
		Scene.Build();
	}

	public static void Run (float seconds) {
		for (int i = 0; i < seconds * 60; i++)
			Engine.Step(1 / 60f);
	}

	public static GameObject Find (string name) => Engine.Find(name);

	/// <summary>
	/// A tap: the message to the object of that name, then one frame.
	/// </summary>
	public static void Send (string name, string method, object value = null) {
		Find(name).SendMessage(method, value);
		Engine.Step(1 / 60f);
	}

	/// <summary>
	/// What the scripts log while the action runs.
	/// </summary>
	public static string Logged (Action action) {
		var before = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(before);
		}
		return log.ToString();
	}
}
