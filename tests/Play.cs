// Boots the game on the stand-in engine as the host does, and taps through the same frame loop.
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	// A first start: no save, no point balance, the server reachable.
	public static void Fresh() {
		PlayerPrefs.DeleteAll();
		LinkBlastPointServerUtils.ClearBalances();
		LinkBlastPointServerUtils.unreachable = false;
		Boot();
	}

	public static void Boot() {
		Engine.Reset();
		new GameObject("Main").AddComponent<MainScript>();
		Engine.Frames(0.5f);
	}

	// A new game with its opening story tapped through.
	public static void NewGame() {
		Fresh();
		Tap("Title/title_button_start");
	}

	// A saved game in the room with the flags given, continued from the title.
	public static void ContinueAt(int room, params string[] flags) {
		Fresh();
		Globals.ResetGame();
		Globals.flags["GameStarted"] = true;
		foreach (string flag in flags) Globals.flags[flag] = true;
		Globals.nowRoom = room;
		Globals.nowArea = (room + 1) / 2;
		Globals.Save();
		Boot();
		Tap("Title/title_button_continue");
	}

	// LAYOUT/NAME, or LAYOUT/PATH under the layout; the shown one where a name repeats.
	public static GameObject Find(string target) {
		int slash = target.IndexOf('/');
		GameObject layout = Control.layouts.ContainsKey(target.Substring(0, slash))
			? Control.layouts[target.Substring(0, slash)] : Control.subLayouts[target.Substring(0, slash)];
		string path = target.Substring(slash + 1);
		if (path.Contains("/")) return layout.transform.Find(path).gameObject;
		GameObject found = null;
		Stack<Transform> left = new Stack<Transform>();
		left.Push(layout.transform);
		while (left.Count > 0) {
			foreach (Transform child in left.Pop()) {
				if (child.gameObject.name == path && (found == null || child.gameObject.activeInHierarchy)) found = child.gameObject;
				left.Push(child);
			}
		}
		Assert.NotNull(found);
		return found;
	}

	// A tap that must be taken, then the events it starts tapped through.
	public static void Tap(string target) {
		Assert.Null(Engine.Tap(Find(target)));
		Advance();
	}

	public static string Refused(string target) {
		return Engine.Tap(Find(target));
	}

	public static void Advance() {
		for (int i = 0; i < 100 && Shown("Game/eventPanel"); i++) Assert.Null(Engine.Tap(Find("Game/eventPanel")));
		Assert.False(Shown("Game/eventPanel"));
	}

	public static void Select(int item) {
		if (Globals.selectedItem != item) Tap("Game/item_bag" + (System.Array.IndexOf(Globals.itemBag, item) + 1));
	}

	public static bool Shown(string target) {
		GameObject go = Find(target);
		return go.activeInHierarchy && Engine.OnScreen(go);
	}

	public static bool Open(string layout) {
		return Control.layouts.ContainsKey(layout) ? Control.layouts[layout].activeSelf : Control.subLayouts[layout].activeSelf;
	}

	public static string Sprite(string target) {
		return Find(target).GetComponent<UISprite>().spriteName;
	}

	public static string Label(string target) {
		return Find(target).GetComponent<UILabel>().text;
	}

	public static int Balance() {
		return LinkBlastPointServerUtils.GetInstance().GetPointByServer(com.dornetro.unityLibraries.LS.Globals.UUID + "_" + com.dornetro.unityLibraries.LS.Globals.dornetroAppId, 0);
	}

	public static string Ads() {
		List<string> ads = new List<string>();
		foreach (KeyValuePair<string, AdManager.AdView> ad in AdManager.GetInstance().views) {
			if (ad.Value.shown) ads.Add(ad.Key + " " + ad.Value.x + " " + ad.Value.y);
		}
		return string.Join(", ", ads);
	}

	public static bool Printed(string line) {
		return Engine.printed.Contains(line);
	}
}
