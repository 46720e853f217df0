// Plays the engine's part on the console: loads the first scene, presses the button that a command
// names, runs a frame and prints each object whose visible state changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps one snapshot of every object's printed state between calls, so Open must come first: it
/// empties the snapshot and loads the first scene, and each later Run prints only what differs from
/// the snapshot the call before left.
/// </summary>
public static class Host {

	// Buttons that the scripts switch off: their method runs only while the button is shown and enabled.
	static readonly Dictionary<string, string> buttons = new Dictionary<string, string> {
		{ "switchToARC", "PlayARC" }, { "downloadDLC", "ARCDownload" }, { "downloadArchenemyNB", "ARCNBDownload" },
		{ "deinstall ARC", "ARCDeinstall" }, { "deinstall ARCNB", "ARCNBDeinstall" } };

	/// <summary>
	/// Maps each object's path to the state string last printed for it; print swaps in a whole new
	/// dictionary each time.
	/// </summary>
	static Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Open() {
		Engine.buildScene = Scenes.Build;
		// With the snapshot empty, the print below lists every object in the scene as new.
		shown.Clear();
		SceneManager.LoadScene("disclaimer");
		print();
	}

	// "back" is the Android back key; anything else names a public method of a script in the scene.
	public static void Run(string line) {
		line = line.Trim();
		// Splits at the first space only: "changeStartLife -3" gives "changeStartLife" and "-3",
		// and any further spaces stay in the argument.
		string[] words = line.Split(' ', 2);
		try {
			if (line == "back") {
				Engine.Frame(KeyCode.Escape);
			} else {
				// The whole line goes along too, because the button table is keyed on full
				// commands such as "deinstall ARC", not on method names.
				press(words[0], words.Length > 1 ? words[1] : null, line);
				Engine.Frame();
			}
		} catch (TargetInvocationException e) {
			Console.WriteLine("error: " + e.GetBaseException().Message);
		} catch (FormatException e) {
			Console.WriteLine("error: " + e.Message);
		}
		print();
	}

	static void press(string method, string arg, string line) {
		// "deinstall ARC" maps to the ARCDeinstall object; if that may be pressed, the method
		// "deinstall" is then looked up with the argument "ARC".
		if (buttons.TryGetValue(line, out string button)) {
			GameObject go = GameObject.Find(button);
			// GameObject.Find sees only active objects, so a hidden button and a disabled Button
			// component both block the call.
			if (go == null || !go.GetComponent<Button>().enabled) { Console.WriteLine(button + " can't be pressed now"); return; }
		}
		// Only scripts on active objects are searched, and the first one that declares the method
		// is the one invoked.
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(false)) {
			// DeclaredOnly keeps inherited public members, such as MonoBehaviour's, from being
			// taken as commands.
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (m == null) { continue; }
			ParameterInfo[] p = m.GetParameters();
			if (p.Length != (arg == null ? 0 : 1)) { Console.WriteLine(method + (p.Length == 0 ? " takes no argument" : " takes one argument")); return; }
			// The argument text is converted to the parameter's type with the invariant culture,
			// so "-10" becomes the integer -10 for an int parameter.
			m.Invoke(script, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) });
			return;
		}
		Console.WriteLine("unknown command: " + method);
	}

	static void print() {
		Dictionary<string, string> now = new Dictionary<string, string>();
		// Inactive objects are included, so a hidden object prints as "hidden" and only a
		// destroyed one prints as "gone".
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>(true)) {
			string path = pathOf(go.transform), state = describe(go);
			now[path] = state;
			if (!shown.TryGetValue(path, out string before) || before != state) { Console.WriteLine(path + ": " + state); }
		}
		foreach (string path in shown.Keys) { if (!now.ContainsKey(path)) { Console.WriteLine(path + ": gone"); } }
		shown = now;
	}

	static string pathOf(Transform t) {
		// Joins names from the root down, e.g. "Canvas1/Spieler0/Spieler0HP"; objects with equal
		// paths share one entry in the snapshot.
		return t.parent == null ? t.gameObject.name : pathOf(t.parent) + "/" + t.gameObject.name;
	}

	static string describe(GameObject go) {
		List<string> s = new List<string> { go.activeSelf ? "shown" : "hidden" };
		Text text = go.GetComponent<Text>();
		// Carriage returns are dropped and newlines written as \n so each object stays on one
		// output line.
		if (text != null) { s.Add((text.enabled ? "" : "off ") + "\"" + text.text.Replace("\r", "").Replace("\n", "\\n") + "\"" + alpha(text.color)); }
		Image image = go.GetComponent<Image>();
		if (image != null) { s.Add((image.enabled ? "" : "off ") + "image " + spriteName(image.sprite) + alpha(image.color)); }
		Button button = go.GetComponent<Button>();
		if (button != null) { s.Add(button.enabled ? "button on" : "button off"); }
		Shadow shadow = go.GetComponent<Shadow>();
		if (shadow != null) { s.Add(shadow.enabled ? "shadow" : "no shadow"); }
		Vector3 scale = go.transform.localScale;
		// Only the x component is compared and printed.
		if (scale.x != 1f) { s.Add("scale " + number(scale.x)); }
		Vector2 pos = go.GetComponent<RectTransform>().anchoredPosition;
		if (pos.x != 0f || pos.y != 0f) { s.Add("at " + number(pos.x) + "," + number(pos.y)); }
		return string.Join(", ", s);
	}

	// A scheme card's sprite has no name of its own: its texture's is shown.
	static string spriteName(Sprite spr) {
		if (spr == null) { return "none"; }
		return spr.name.Length > 0 ? spr.name : spr.texture.name;
	}

	static string alpha(Color c) {
		return c.a < 1f ? " alpha " + number(c.a) : "";
	}

	static string number(float f) {
		// At most two decimals and always a dot: 0.8 prints "0.8", 2000 prints "2000", 0.333
		// prints "0.33".
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
