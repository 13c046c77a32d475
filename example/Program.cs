using System;
using System.Globalization;
using UnityEngine;

// The host: builds the scene, runs its first second, then takes one command a line from standard
// input, as a player's taps would, and runs one frame after each.
Scene.Build();
Run(1);
string line;
while ((line = Console.ReadLine()) != null) {
	var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0 || words[0].StartsWith("#"))
		continue;
	if (words[0] == "wait") {
		Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		continue;
	}
	if (words[0] == "show")
		Console.Write(words.Length == 1 ? Engine.Print() : Find(words[1]) is GameObject shown ? Engine.Print(shown) : "");
	else if (words[0] == "collide")
		Find(words[1])?.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Find(words[2]) });
	else if (words.Length > 1)
		Find(words[0])?.SendMessage(words[1], words.Length > 2 ? words[2] : null);
	Engine.Step(1 / 60f);
}

static void Run (float seconds) {
	for (int i = 0; i < seconds * 60; i++)
		Engine.Step(1 / 60f);
}

static GameObject Find (string name) {
	var found = Engine.Find(name);
	if (found == null)
		Console.WriteLine("No object named " + name);
	return found;
}
