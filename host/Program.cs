// The example that plays Unity's part: it starts MainScript on the stand-in engine and reads one
// command a line: tap NAME, tap LAYOUT/NAME, back, wait SECONDS, look, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public static class Program {
	public static void Main() {
		Engine.Reset();
		new GameObject("Main").AddComponent<MainScript>();
		Engine.Frames(0.5f);
		PrintState();
		string line;
		// The loop ends at the end of input, on quit, or once Engine.quitRequested is set.
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null) {
			// Splits into at most two words, so a target after "tap" stays whole.
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			try {
				if (words[0] == "tap" && words.Length == 2) {
					string why = Tap(words[1]);
					if (why != null) Console.WriteLine("tap refused: " + why);
				} else if (words[0] == "back") {
					Engine.PressKey(KeyCode.Escape);
				} else if (words[0] == "wait" && words.Length == 2) {
					// The invariant culture makes "1.5" parse the same in every locale.
					Engine.Frames(float.Parse(words[1], CultureInfo.InvariantCulture));
				} else if (words[0] == "look") {
					Look();
				} else {
					Console.WriteLine("commands: tap NAME, tap LAYOUT/NAME, back, wait SECONDS, look, quit");
					// An unknown command prints the help and skips both the frames and the state
					// printout.
					continue;
				}
				// Half a second of frames lets each command's effects settle before the state is
				// printed.
				Engine.Frames(0.5f);
			} catch (Exception e) {
				// Errors are printed, and the loop goes on. InnerException unwraps an exception
				// that reflection wrapped, such as one thrown from GameScript's method.Invoke.
				Console.WriteLine("exception: " + (e.InnerException ?? e));
			}
			PrintState();
		}
		Engine.Quit();
		PrintPrinted();
	}

	/// <summary>
	/// Active scenery layouts come first, then active sub-layouts.
	/// </summary>
	static List<KeyValuePair<string, GameObject>> OpenLayouts() {
		List<KeyValuePair<string, GameObject>> open = new List<KeyValuePair<string, GameObject>>();
		foreach (KeyValuePair<string, GameObject> pair in Control.layouts) if (pair.Value.activeSelf) open.Add(pair);
		foreach (KeyValuePair<string, GameObject> pair in Control.subLayouts) if (pair.Value.activeSelf) open.Add(pair);
		return open;
	}

	/// <summary>
	/// Depth-first, each child before its own children; the parent itself is left out.
	/// </summary>
	static void Descendants(Transform parent, List<GameObject> found) {
		foreach (Transform child in parent) {
			found.Add(child.gameObject);
			Descendants(child, found);
		}
	}

	// A name on screen in one open layout, or LAYOUT/NAME where it is on screen in more.
	static string Tap(string target) {
		// "Room3/x" gives layoutName "Room3" and name "x"; "x" alone gives slash -1, so
		// Substring(0) keeps the whole target.
		int slash = target.IndexOf('/');
		string layoutName = slash < 0 ? null : target.Substring(0, slash);
		string name = target.Substring(slash + 1);
		List<GameObject> shown = new List<GameObject>();
		List<string> shownIn = new List<string>();
		GameObject hidden = null;
		foreach (KeyValuePair<string, GameObject> layout in OpenLayouts()) {
			if (layoutName != null && layout.Key != layoutName) continue;
			List<GameObject> objects = new List<GameObject>();
			Descendants(layout.Value.transform, objects);
			foreach (GameObject go in objects) {
				if (go.name != name) continue;
				// A match counts as shown only when it is active in the hierarchy and on screen;
				// otherwise the last such match is kept as hidden.
				if (go.activeInHierarchy && Engine.OnScreen(go)) {
					shown.Add(go);
					if (!shownIn.Contains(layout.Key)) shownIn.Add(layout.Key);
				} else {
					hidden = go;
				}
			}
		}
		// Ambiguity is checked only across layouts; two visible matches in one layout tap the
		// first.
		if (shownIn.Count > 1) return name + " is on screen in " + string.Join(" and ", shownIn) + ": tap LAYOUT/" + name;
		if (shown.Count > 0) return Engine.Tap(shown[0]);
		// A hidden match still goes to Engine.Tap so that its refusal reason is reported.
		if (hidden != null) return Engine.Tap(hidden);
		return "no " + target + " in the open layouts";
	}

	static void Look() {
		foreach (KeyValuePair<string, GameObject> layout in OpenLayouts()) {
			Console.WriteLine(layout.Key + ":");
			List<GameObject> objects = new List<GameObject>();
			Descendants(layout.Value.transform, objects);
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy || !Engine.OnScreen(go)) continue;
				UISprite sprite = go.GetComponent<UISprite>();
				UIEventListener listener = go.GetComponent<UIEventListener>();
				// Marks a sprite name in brackets and "(tap)" where a click handler is set.
				Console.WriteLine("  " + go.name + (sprite != null && sprite.spriteName != "" ? " [" + sprite.spriteName + "]" : "")
					+ (listener != null && listener.onClick != null ? " (tap)" : ""));
			}
		}
	}

	static void PrintState() {
		List<string> open = new List<string>();
		string scenery = "";
		foreach (KeyValuePair<string, GameObject> layout in OpenLayouts()) {
			// The scenery is the last open entry from Control.layouts; the others are listed as
			// open sub-layouts.
			if (Control.layouts.ContainsKey(layout.Key)) scenery = layout.Key;
			else open.Add(layout.Key);
		}
		Console.WriteLine("== " + scenery + (open.Count > 0 ? "; open: " + string.Join(", ", open) : ""));
		foreach (KeyValuePair<string, GameObject> layout in OpenLayouts()) {
			List<GameObject> objects = new List<GameObject>();
			Descendants(layout.Value.transform, objects);
			foreach (GameObject go in objects) {
				UILabel label = go.GetComponent<UILabel>();
				// Blank labels are skipped, and line breaks are shown as " / ".
				if (label != null && label.text.Trim() != "") Console.WriteLine(go.name + ": " + label.text.Replace("\n", " / "));
			}
		}
		if (scenery == "Game") {
			List<string> bag = new List<string>();
			// An empty slot (0) prints as "-".
			foreach (int item in Globals.itemBag) bag.Add(item == 0 ? "-" : item.ToString());
			Console.WriteLine("bag: " + string.Join(" ", bag)
				+ (Globals.selectedItem != 0 ? "; selected: slot " + (GameScript.selectItemNum + 1) + " (item " + Globals.selectedItem + ")" : ""));
			Console.WriteLine("percentage: " + Globals.count["parcentage"] + (GameScript.GO["parcentage"].activeSelf ? "" : " (hidden)"));
		}
		List<string> ads = new List<string>();
		foreach (KeyValuePair<string, AdManager.AdView> ad in AdManager.GetInstance().views) {
			if (ad.Value.shown) ads.Add(ad.Key + " (" + ad.Value.x + ", " + ad.Value.y + ")");
		}
		Console.WriteLine("ads: " + (ads.Count > 0 ? string.Join(", ", ads) : "none"));
		// Lines that Engine printed during the command follow the state printout.
		PrintPrinted();
	}

	static void PrintPrinted() {
		foreach (string line in Engine.printed) Console.WriteLine("> " + line);
		Engine.printed.Clear();
	}
}
