using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's host: a fresh process state per test, one command at a time.
static class Game {

	public static string Open() {
		PlayerPrefs.DeleteAll();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		return capture(Host.Open);
	}

	public static string Start(params (string key, int value)[] prefs) {
		Open();
		foreach ((string key, int value) in prefs) { PlayerPrefs.SetInt(key, value); }
		return Run("removeDisclaimer");
	}

	public static string Run(string command) {
		return capture(() => Host.Run(command));
	}

	static string capture(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static PlanechaseLogic Logic { get { return GameObject.Find("PlanechaseLogic").GetComponent<PlanechaseLogic>(); } }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public static Text Text(string name) { return GameObject.Find(name).GetComponent<Text>(); }
	public static Image Image(string name) { return GameObject.Find(name).GetComponent<Image>(); }
	public static string Card(string name) { return Image(name).sprite.name; }
	public static float Scale(string name) { return GameObject.Find(name).transform.localScale.x; }
	public static string Folder(string name) { return Path.Combine(Application.persistentDataPath, name); }

	// Rolls until the result text passes the test; a die that never gets there fails.
	public static void RollUntil(Func<string, bool> test) {
		for (int i = 0; i < 300; i++) {
			Run("würfeln");
			if (test(Text("WürfelErgebnis").text)) { return; }
		}
		Assert.Fail("the die never gave that result");
	}
}
