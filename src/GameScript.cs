/*
 * Runs the Game scenery and keeps its screen in step with Globals. Initialize indexes the layout's
 * descendants by name into GO, then binds the arrows, bag slots, hint buttons and event panel; it
 * must run before anything else here reads GO. A room move sets nowRoom and nowArea, swaps the
 * background, shows only that room's sub-layout, saves and fades in from black. StartEventMode
 * queues script lines, and Loop runs one batch each frame: each line goes by its first word to a
 * ScriptEvent method through reflection, and the batch stops when eventPause is set, until a tap
 * on the event panel clears it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using com.dornetro.unityLibraries.LS;

public class GameScript : SceneryBase, ISceneryBase {

	/// <summary>
	/// Filled by Initialize; where a name repeats in the layout, the later object replaces the
	/// earlier one.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static UILabel textArea;
	public static UILabel textAreaBig1;
	public static UILabel textAreaBig2;
	public static UILabel textAreaOnly;

	/// <summary>
	/// Loop stops while this is true; in this file only the event panel's tap clears it.
	/// </summary>
	public static bool eventPause = false;	// イベント中、タップ待ち
	public static int selectItemNum = 0;	// 選択中のアイテム欄（0から）
	public static int parcent2 = 2;
	public static int parcent4 = 4;
	public static int parcent6 = 6;

	static bool eventMode = false;
	static string[] eventLines = new string[0];
	static int eventLineNumber = 0;

	// Moves by room number: left, right and back arrows, 0 where the arrow is not shown
	static int[] leftRoom = { 0, 0, 1, 0, 3, 0, 0 };
	/// <summary>
	/// Indexed by Globals.nowRoom: from room 4, left leads to leftRoom[4] = 3 and back leads to
	/// backRoom[4] = 1.
	/// </summary>
	static int[] rightRoom = { 0, 2, 0, 4, 0, 0, 0 };
	static int[] backRoom = { 0, 0, 0, 0, 1, 3, 5 };
	// The room's own arrows, shown again when its close-ups are closed
	static bool[] roomArrows = { false, false, false };

	public GameScript(string layoutName) : base(layoutName) {
	}

	public void Initialize () {
		// Control.subLayouts must already hold HintCoin and the other sub-layouts, because the
		// bindings below look them up.
		GO = GameObjectUtils.FindAllChildrenGameObject(layout);
		textArea = GO["textArea"].GetComponent<UILabel>();
		textAreaBig1 = GO["textAreaBig1"].GetComponent<UILabel>();
		textAreaBig2 = GO["textAreaBig2"].GetComponent<UILabel>();
		textAreaOnly = GO["textAreaOnly"].GetComponent<UILabel>();
		foreach (string name in new string[]{ "eventPanel", "MiniCharacter", "BigCharacter", "BigOther", "NoCharacter" }) {
			// The event panel and the character images start hidden until an event shows them.
			ObjectMoveOut(GO[name]);
		}

		ClickEvent.SetOnClickEvent(GO["arrow_left"], () => {
			MoveRoom(leftRoom[Globals.nowRoom]);
		});
		ClickEvent.SetOnClickEvent(GO["arrow_right"], () => {
			MoveRoom(rightRoom[Globals.nowRoom]);
		});
		ClickEvent.SetOnClickEvent(GO["arrow_back"], () => {
			OnClick_Back();
		});
		// The objects item_bag1 to item_bag8 map to bag indexes 0 to 7.
		for (int i = 1; i <= Globals.itemBag.Length; i++) {
			// A C# for loop shares one variable across its iterations, so each lambda needs its
			// own copy or every slot would see the final value.
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GO["item_bag" + i_copy], () => {
				OnClick_ItemBag(i_copy - 1);
			});
		}
		ClickEvent.SetOnClickEvent(GO["hint_button"], () => {
			HintPop.HintConnectConf();
		});
		ClickEvent.SetOnClickEvent(GO["eventPanel"], () => {
			// Releasing the pause lets Loop carry on with the next line on the following frame.
			eventPause = false;
		});

		// ヒントコイン画面
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintCoin"].transform.Find("hint_back_arrow"), () => {
			Control.subLayouts["HintCoin"].SetActive(false);
			HintList.DisplayHintList();
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintCoin"].transform.Find("hint_coin_offerwall"), () => {
			MainScript.launchOfferWall_metaps();
		});

		Room1.Initialize();
		Room2.Initialize();
		Room3.Initialize();
		Room4.Initialize();
		Room5.Initialize();
		Room6.Initialize();
		ItemGet.Initialize();
		Hint.Initialize();
		HintList.Initialize();
		HintMore.Initialize();
		HintPop.Initialize();
	}

	public void OnChangeScenery () {
		ChangeTexture();
		SetActiveRoomLayout();
		ItemBagImage();
		ParcentageImage();
		SetAdPosition();
		Control.SetBackKeyEvent(() => {
			Globals.Save();
			Control.changeSencery("Title");
		});
	}

	// イベントスクリプトを1行ずつ実行する。タップ待ちになったら止まる
	public void Loop () {
		while (eventMode && !eventPause) {
			// When the lines run out, event mode ends and the panel is hidden.
			if (eventLineNumber >= eventLines.Length) {
				eventMode = false;
				ObjectMoveOut(GO["eventPanel"]);
				break;
			}
			string line = eventLines[eventLineNumber];
			// The counter advances before the line runs, so a line that calls StartEventMode keeps
			// its reset to 0.
			eventLineNumber++;
			if (line == "changeimagesbyflag()") {
				ScriptEvent.CallChangeImagesByFlag();
				ParcentageImage();
			} else if (line == "gameclear") {
				Globals.Save();
				Control.changeSencery("Clear");
			} else {
				// For a line "foo a b", words[0] "foo" picks the method, and the method receives
				// the whole array, its own name included.
				string[] words = line.Split(' ');
				// This finds a public method of ScriptEvent taking string[]; because it is invoked
				// with no target, that method must be static.
				MethodInfo method = typeof(ScriptEvent).GetMethod(words[0], new Type[]{ typeof(string[]) });
				if (method == null) {
					// An unknown name is logged and skipped, and the event goes on.
					Debug.LogError("GameScript : " + words[0] + " script not found");
				} else {
					method.Invoke(null, new object[]{ words });
				}
			}
		}
	}

	/// <summary>
	/// The lines replace any event under way and run from the next frame.
	/// </summary>
	public static void StartEventMode(params string[] lines) {
		eventLines = lines;
		eventLineNumber = 0;
		eventPause = false;
		eventMode = true;
		ObjectMoveIn(GO["eventPanel"]);
	}

	public static void ObjectMoveIn(GameObject target) {
		target.SetActive(true);
	}

	public static void ObjectMoveOut(GameObject target) {
		target.SetActive(false);
	}

	/****************/
	/*  部屋の移動   */
	/****************/
	static void MoveRoom(int room) {
		Globals.nowRoom = room;
		// Integer division pairs the rooms into areas: rooms 1 and 2 give area 1, 3 and 4 give 2,
		// 5 and 6 give 3.
		Globals.nowArea = (room + 1) / 2;
		ChangeTexture();
		SetActiveRoomLayout();
		// Fades the blackOut sprite's alpha from 1 to 0 over half a second; a fade already running
		// starts again.
		BlackOut();
	}

	// 詳細画面が開いていれば閉じる、なければ戻る
	static void OnClick_Back() {
		bool detailOpen = false;
		foreach (KeyValuePair<string, GameObject> pair in Control.subLayouts) {
			// Close-ups are sub-layouts named "Room" + room + "Detail…"; every open one is closed.
			if (pair.Key.StartsWith("Room" + Globals.nowRoom + "Detail") && pair.Value.activeSelf) {
				pair.Value.SetActive(false);
				detailOpen = true;
			}
		}
		if (detailOpen) {
			// Restores the room's arrows saved by the last SetRoomArrows.
			SetArrows(roomArrows[0], roomArrows[1], roomArrows[2]);
		} else {
			MoveRoom(backRoom[Globals.nowRoom]);
		}
	}

	public static void ChangeTexture() {
		ImageUtils.ChangeSprite(GO["background"], "background_area" + Globals.nowArea);
	}

	public static void SetActiveRoomLayout() {
		foreach (KeyValuePair<string, GameObject> pair in Control.subLayouts) {
			// Only the sub-layout named exactly "Room" + nowRoom stays shown, so the room's
			// close-ups close as well.
			if (pair.Key.StartsWith("Room")) pair.Value.SetActive(pair.Key == "Room" + Globals.nowRoom);
		}
		if (Globals.nowRoom == 1) Room1.OnChangeRoom();
		else if (Globals.nowRoom == 2) Room2.OnChangeRoom();
		else if (Globals.nowRoom == 3) Room3.OnChangeRoom();
		else if (Globals.nowRoom == 4) Room4.OnChangeRoom();
		else if (Globals.nowRoom == 5) Room5.OnChangeRoom();
		else if (Globals.nowRoom == 6) Room6.OnChangeRoom();
		// Saves on every room change and every entry to the scenery.
		Globals.Save();
	}

	public static void BlackOut() {
		Easing.EasyStart("blackOut", Easing.Type.Linear, 0.5f, 1f, 0f, (result) => {
			GO["blackOut"].GetComponent<UISprite>().alpha = result;
		}, null);
	}

	/****************/
	/*  矢印の表示   */
	/****************/
	public static void SetRoomRightOnlyModeArrow() {
		SetRoomArrows(false, true, false);
	}

	public static void SetRoomLeftOnlyModeArrow() {
		SetRoomArrows(true, false, false);
	}

	public static void SetRoomBackOnlyModeArrow() {
		SetRoomArrows(false, false, true);
	}

	public static void SetRoomRightNoneModeArrow() {
		SetRoomArrows(true, false, true);
	}

	public static void SetDetailModeArrow() {
		SetArrows(false, false, true);
	}

	static void SetRoomArrows(bool left, bool right, bool back) {
		// Remembered so that closing a close-up can bring these arrows back.
		roomArrows = new bool[]{ left, right, back };
		SetArrows(left, right, back);
	}

	static void SetArrows(bool left, bool right, bool back) {
		GO["arrow_left"].SetActive(left);
		GO["arrow_right"].SetActive(right);
		GO["arrow_back"].SetActive(back);
	}

	/****************/
	/*  アイテム欄   */
	/****************/
	public static void GetItem(int item) {
		// Takes the first empty slot; when the bag is full, the item is not stored. itemAll turns
		// true once no slot holds 0.
		int slot = Array.IndexOf(Globals.itemBag, 0);
		if (slot >= 0) Globals.itemBag[slot] = item;
		Globals.flags["itemAll"] = Array.IndexOf(Globals.itemBag, 0) < 0;
		ItemBagImage();
	}

	// 後ろのアイテムは1つずつ前に詰める
	public static void LostItem(int item) {
		// Removes only the first slot holding the item; an item not in the bag changes nothing.
		int slot = Array.IndexOf(Globals.itemBag, item);
		if (slot < 0) return;
		// The slots behind move forward one place: [3,5,7,0,…] losing 5 becomes [3,7,0,0,…].
		for (int i = slot; i < Globals.itemBag.Length - 1; i++) {
			Globals.itemBag[i] = Globals.itemBag[i + 1];
		}
		Globals.itemBag[Globals.itemBag.Length - 1] = 0;
		Globals.flags["itemAll"] = false;
		if (Globals.selectedItem == item) Globals.selectedItem = 0;
		ItemBagImage();
	}

	// 空欄：選択解除　アイテム：選択　選択中のアイテム：詳細を表示
	static void OnClick_ItemBag(int slot) {
		// Tapping the same slot again with its item selected opens the ItemGet close-up showing
		// "item_get_" + item.
		int item = Globals.itemBag[slot];
		if (item == 0) {
			Globals.selectedItem = 0;
		} else if (Globals.selectedItem == item && selectItemNum == slot) {
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_" + item);
			Control.subLayouts["ItemGet"].SetActive(true);
		} else {
			selectItemNum = slot;
			Globals.selectedItem = item;
		}
		ItemBagImage();
	}

	static void ItemBagImage() {
		for (int i = 0; i < Globals.itemBag.Length; i++) {
			ImageUtils.ChangeSprite(GO["item_bag" + (i + 1)], Globals.itemBag[i] == 0 ? "dummy" : "item_" + Globals.itemBag[i]);
		}
		GO["item_select"].SetActive(Globals.selectedItem != 0);
		// The frame follows selectItemNum even while it is hidden.
		GO["item_select"].transform.localPosition = GO["item_bag" + (selectItemNum + 1)].transform.localPosition;
	}

	public static void ParcentageImage() {
		if (Globals.flags["parcentageImageOff"]) {
			ObjectMoveOut(GO["parcentage"]);
		} else {
			ObjectMoveIn(GO["parcentage"]);
			// Three digit images: a value of 45 shows dummy, 4, 5.
			ImageUtils.SetImageNumbers(Globals.count["parcentage"], new Transform[]{
				GO["number1"].transform, GO["number2"].transform, GO["number3"].transform
			});
		}
	}

	public static void SetAdPosition() {
		AdManager adManager = AdManager.GetInstance();
		adManager.HideAll();
		adManager.ShowSelect(new string[]{ "DornetroBannerAd" });
		// After every view is hidden, only the banner is shown and moved to (0, -504).
		adManager.Get("DornetroBannerAd").Move(0, -504);
	}
}
