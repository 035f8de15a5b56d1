/*
 * Holds the game's state in static fields and keeps it in PlayerPrefs, with one key prefix for
 * each dictionary. ResetGame and Load build every known key with its default. Load then reads back
 * only the keys that already exist, so a key is restored only if one of these lists names it, and
 * a missing pref gives false or 0. Save writes every key of every dictionary, the bag slots and
 * the room, and then flushes with PlayerPrefs.Save. selectedItem is never saved.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's state. flags, count, itemBag, nowRoom and nowArea belong to one play and start again
/// with a new game; coinFlags, coinCount and analytics belong to the player and are kept.
/// </summary>
public class Globals {
	public static Dictionary<string, bool> flags = new Dictionary<string, bool>();
	public static Dictionary<string, bool> coinFlags = new Dictionary<string, bool>();
	public static Dictionary<string, int> count = new Dictionary<string, int>();
	public static Dictionary<string, int> coinCount = new Dictionary<string, int>();
	public static Dictionary<string, bool> analytics = new Dictionary<string, bool>();
	/// <summary>
	/// Eight slots, each an item number or 0 for empty.
	/// </summary>
	public static int[] itemBag = new int[8];	// アイテム欄 0は空
	public static int nowRoom = 1;
	public static int nowArea = 1;
	public static int selectedItem = 0;	// 選択中のアイテム 0は未選択

	static string[] flagNames = {
		"GameStarted", "openingEvent", "tutorial", "parcentageImageOff", "itemAll", "countdown", "diffusion",
		"storyEvent1", "storyEvent2", "storyEvent3", "endingEvent",
		"R1_JewelBoxQuestClear", "R3_TreasureBoxQuestClear", "R5_WoodBoxQuestClear", "R5_DoorQuestClear", "R6_ButtonQuestClear",
		"bookMove", "teaMove", "bookSlide", "pageTap", "cushionMove", "platformMove", "skullMove", "shortSwordTap", "altarTap",
		"bottle1Open", "bottle2Open", "bottle3Open", "fireplaceText", "itemIn",
		"item4Use_Candle", "item4Use_Firewood", "item4Use_TorchLeft", "item4Use_TorchRight", "item4Use_Fireplace", "item7Use_Fire",
		"item15Use_Bottle1", "item15Use_Bottle2", "item15Use_Bottle3", "item15Use_WoodBox", "item19Use_Door", "item19Use_Altar",
	};
	static string[] countNames = { "parcentage", "coin", "stone", "redDye", "bottle1", "bottle2", "bottle3" };

	/// <summary>
	/// A new game: every flag false, every count 0, an empty bag, nothing selected, room 1.
	/// </summary>
	public static void ResetGame() {
		flags = new Dictionary<string, bool>();
		foreach (string name in flagNames) flags[name] = false;
		// Items 1 to 22 each get a Get and a Use flag, such as item4Get and item4Use.
		for (int i = 1; i <= 22; i++) {
			flags["item" + i + "Get"] = false;
			flags["item" + i + "Use"] = false;
		}
		count = new Dictionary<string, int>();
		foreach (string name in countNames) count[name] = 0;
		itemBag = new int[8];
		selectedItem = 0;
		nowRoom = 1;
		nowArea = 1;
	}

	/// <summary>
	/// Reads what Save wrote; whatever was never saved starts as in a new game with no coin.
	/// </summary>
	public static void Load() {
		// ResetGame runs first so that flags and count hold every key at its default before the
		// reads.
		ResetGame();
		coinFlags = new Dictionary<string, bool>();
		analytics = new Dictionary<string, bool>();
		// There is one set of coin and analytics keys for each hint, up to HintList.hintDefault.
		for (int i = 1; i <= HintList.hintDefault; i++) {
			coinFlags["coinUse_Hint" + i] = false;
			coinFlags["coinUse_HintMore" + i] = false;
			analytics["hint" + i] = false;
			analytics["hintMore" + i] = false;
		}
		// The nine hint-coin pickups start untaken.
		for (int i = 1; i <= 9; i++) coinFlags["hintCoin" + i + "Get"] = false;
		coinCount = new Dictionary<string, int>();
		coinCount["hintCoin"] = 0;

		LoadFlags("flags_", flags);
		LoadFlags("coinFlags_", coinFlags);
		LoadFlags("analytics_", analytics);
		LoadCounts("count_", count);
		LoadCounts("coinCount_", coinCount);
		// Slots are kept as itemBag0 to itemBag7; a missing slot reads as 0, which is empty.
		for (int i = 0; i < itemBag.Length; i++) itemBag[i] = PlayerPrefs.GetInt("itemBag" + i, 0);
		nowRoom = PlayerPrefs.GetInt("nowRoom", 1);
		nowArea = PlayerPrefs.GetInt("nowArea", 1);
	}

	public static void Save() {
		foreach (KeyValuePair<string, bool> pair in flags) PlayerPrefs.SetInt("flags_" + pair.Key, pair.Value ? 1 : 0);
		foreach (KeyValuePair<string, bool> pair in coinFlags) PlayerPrefs.SetInt("coinFlags_" + pair.Key, pair.Value ? 1 : 0);
		foreach (KeyValuePair<string, bool> pair in analytics) PlayerPrefs.SetInt("analytics_" + pair.Key, pair.Value ? 1 : 0);
		foreach (KeyValuePair<string, int> pair in count) PlayerPrefs.SetInt("count_" + pair.Key, pair.Value);
		foreach (KeyValuePair<string, int> pair in coinCount) PlayerPrefs.SetInt("coinCount_" + pair.Key, pair.Value);
		for (int i = 0; i < itemBag.Length; i++) PlayerPrefs.SetInt("itemBag" + i, itemBag[i]);
		PlayerPrefs.SetInt("nowRoom", nowRoom);
		PlayerPrefs.SetInt("nowArea", nowArea);
		PlayerPrefs.Save();
	}

	static void LoadFlags(string prefix, Dictionary<string, bool> target) {
		// The reads go over a copy of the key list, so writing values never touches the
		// enumeration. "flags_tutorial" stored as 1 gives true, and any other value gives false.
		foreach (string key in new List<string>(target.Keys)) target[key] = PlayerPrefs.GetInt(prefix + key, 0) == 1;
	}

	static void LoadCounts(string prefix, Dictionary<string, int> target) {
		foreach (string key in new List<string>(target.Keys)) target[key] = PlayerPrefs.GetInt(prefix + key, 0);
	}
}
