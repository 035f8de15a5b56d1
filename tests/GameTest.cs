/*
 * Plays the game through the engine's frame loop and taps, checking what each step shows, prints
 * and stores. Every test begins with a Play setup call (NewGame, Fresh or ContinueAt); after that
 * it taps through Play, runs frames or keys through Engine, and sometimes calls GameScript
 * directly. Play.Refused returns null for a tap that was taken, so asserting null on it both taps
 * and checks the tap. Its refusals read like Engine.Tap's reasons. The UI is read back through
 * Play's getters and the shared Globals state. Sounds, ads, analytics and links are checked as
 * lines in Engine.printed. Globals and Engine are static, so each test depends on its setup call
 * for a known starting state.
 */
using UnityEngine;
using Xunit;

public class GameTest {
	[Fact]
	public void EventScriptLinesRunInTurnAndWaitForATapAfterAnAt() {
		Play.NewGame();
		// Each @ ends a pause, and the lines after it wait for a tap on Game/eventPanel. As the
		// assertions show, the word after the first @ chooses the mini character's face sprite,
		// here mini_sakura_warai, shown over mini_sakura_body.
		GameScript.StartEventMode(
			"text こんにちは@ sakura_warai",
			"flag tutorial true",
			"voice 5",
			"se door",
			"bgm castle",
			"objectmoveout room1_desk",
			"textbig 大きな声@",
			"textonly 文字だけ@",
			"objectmovein room1_desk",
			"itemgetwindow 3",
			"textareaout",
			"nosuchcommand 1",
			"changeimagesbyflag()");
		// One frame runs the script up to its first @. The flag line after it has not run yet, so
		// tutorial is still false.
		Engine.Frame();
		Assert.Equal("こんにちは", Play.Label("Game/textArea"));
		Assert.Equal("mini_sakura_body", Play.Sprite("Game/MiniBody"));
		Assert.Equal("mini_sakura_warai", Play.Sprite("Game/MiniFace"));
		Assert.True(Play.Shown("Game/MiniCharacter"));
		Assert.False(Globals.flags["tutorial"]);

		// The first tap runs through to the textbig line. It sets the flag and plays three sounds
		// on their own sources: the voice on SE0, the effect on SE1 and the looping music on BGM.
		// It hides the desk, and the big text clears the normal text area and swaps the mini
		// character for BigOther.
		Assert.Null(Play.Refused("Game/eventPanel"));
		Assert.True(Globals.flags["tutorial"]);
		Assert.True(Play.Printed("AudioSource SE0: plays Sound/Voice/5"));
		Assert.True(Play.Printed("AudioSource SE1: plays Sound/door"));
		Assert.True(Play.Printed("AudioSource BGM: loops Sound/castle"));
		Assert.False(Play.Shown("Room1/room1_desk"));
		Assert.Equal("大きな声", Play.Label("Game/textAreaBig1"));
		Assert.Equal("", Play.Label("Game/textArea"));
		Assert.True(Play.Shown("Game/BigOther"));
		Assert.False(Play.Shown("Game/MiniCharacter"));

		// The second tap shows the text-only area with NoCharacter.
		Assert.Null(Play.Refused("Game/eventPanel"));
		Assert.Equal("文字だけ", Play.Label("Game/textAreaOnly"));
		Assert.True(Play.Shown("Game/NoCharacter"));
		Assert.True(Play.Shown("Room1/tutorial"));

		// The third tap runs the rest of the script. The desk comes back, the item window opens
		// with its sound, and textareaout hides NoCharacter. The unknown command only logs an
		// error, and at the end the event panel is hidden.
		Assert.Null(Play.Refused("Game/eventPanel"));
		Assert.True(Play.Shown("Room1/room1_desk"));
		Assert.True(Play.Open("ItemGet"));
		Assert.Equal("item_get_3", Play.Sprite("ItemGet/item"));
		Assert.True(Play.Printed("AudioSource SE1: plays Sound/Item_Get"));
		Assert.False(Play.Shown("Game/NoCharacter"));
		Assert.True(Play.Printed("Error: GameScript : nosuchcommand script not found"));
		Assert.False(Play.Shown("Room1/tutorial"));
		Assert.False(Play.Shown("Game/eventPanel"));
	}

	[Fact]
	public void TheStoriesOfRoomsOneFourFiveAndSixPlayOnce() {
		Play.Fresh();
		// On a fresh program, start plays the opening story in the big text area. Going right and
		// back left afterwards shows the arrows take taps once the opening is over.
		Assert.Null(Play.Refused("Title/title_button_start"));
		Assert.Equal("ドラゴンにさらわれそうなお姫様を守りに来たのに", Play.Label("Game/textAreaBig1"));
		Play.Advance();
		Play.Tap("Game/arrow_right");
		Assert.Null(Play.Refused("Game/arrow_left"));
		Assert.False(Play.Shown("Game/eventPanel"));

		// These flags are opened on every ContinueAt. Each story row holds the room, the voice
		// clip number, the way out, the door back in and the story flag.
		string[] open = { "item1Use", "item2Use", "item3Use", "item11Use", "item19Use_Door", "R5_DoorQuestClear" };
		string[][] stories = {
			new string[] { "4", "5", "Game/arrow_back", "Room1/room1_wall_hole", "storyEvent1" },
			new string[] { "5", "8", "Game/arrow_back", "Room3/room3_door2", "storyEvent2" },
			new string[] { "6", "14", "Game/arrow_back", "Room5/room5_door3", "storyEvent3" },
		};
		foreach (string[] story in stories) {
			Play.ContinueAt(int.Parse(story[0]), open);
			Assert.True(Play.Printed("AudioSource SE0: plays Sound/Voice/" + story[1]));
			Assert.True(Globals.flags[story[4]]);
			Play.Tap(story[2]);
			// The printed lines are cleared before coming back in, so the check for no Sound/Voice
			// line refers only to the re-entry.
			Engine.printed.Clear();
			Assert.Null(Play.Refused(story[3]));
			Assert.Equal(int.Parse(story[0]), Globals.nowRoom);
			Assert.False(Play.Shown("Game/eventPanel"));
			Assert.DoesNotContain(Engine.printed, line => line.Contains("Sound/Voice"));
		}
	}

	/// <summary>
	/// Checks the room number, that its layout is open, the background's area sprite and which of
	/// the left, right and back arrows show. Comparing the three arrows as one array reports all of
	/// them together when it fails.
	/// </summary>
	static void InRoom(int room, int area, bool left, bool right, bool back) {
		Assert.Equal(room, Globals.nowRoom);
		Assert.True(Play.Open("Room" + room));
		Assert.Equal("background_area" + area, Play.Sprite("Game/background"));
		Assert.Equal(new bool[] { left, right, back },
			new bool[] { Play.Shown("Game/arrow_left"), Play.Shown("Game/arrow_right"), Play.Shown("Game/arrow_back") });
	}

	[Fact]
	public void ArrowsCloseUpsAndDoorsMoveAsTheRoomsAreLaidOut() {
		// The map traced here: rooms 1 and 2 sit side by side in area 1. Room 1's wall hole leads
		// to room 4, whose back arrow returns to 1 and whose left arrow reaches 3, both in area 2.
		// Room 3's door leads to 5 and room 5's door leads to 6, both in area 3 with back arrows.
		Play.ContinueAt(1, "openingEvent", "storyEvent1", "storyEvent2", "storyEvent3",
			"item1Use", "item2Use", "item3Use", "item11Use", "item19Use_Door", "R5_DoorQuestClear");
		InRoom(1, 1, false, true, false);
		Play.Tap("Game/arrow_right");
		InRoom(2, 1, true, false, false);
		// A close-up hides the side arrows and shows back. A close-up opened from another one
		// replaces it, and back from there returns straight to the room, not to the first
		// close-up.
		Play.Tap("Room2/room2_chair");
		Assert.True(Play.Open("Room2Detail3"));
		Assert.False(Play.Shown("Game/arrow_left"));
		Assert.True(Play.Shown("Game/arrow_back"));
		Play.Tap("Room2Detail3/room2detail3_cushion1");
		Play.Tap("Room2Detail3/room2detail3_embroidery");
		Assert.True(Play.Open("Room2Detail4"));
		Assert.False(Play.Open("Room2Detail3"));
		Play.Tap("Game/arrow_back");
		Assert.False(Play.Open("Room2Detail4"));
		InRoom(2, 1, true, false, false);
		Play.Tap("Game/arrow_left");
		InRoom(1, 1, false, true, false);
		Play.Tap("Room1/room1_wall_hole");
		InRoom(4, 2, true, false, true);
		Play.Tap("Game/arrow_left");
		InRoom(3, 2, false, true, false);
		Play.Tap("Game/arrow_right");
		InRoom(4, 2, true, false, true);
		Play.Tap("Game/arrow_back");
		InRoom(1, 1, false, true, false);
		Play.Tap("Room1/room1_wall_hole");
		Play.Tap("Game/arrow_left");
		Play.Tap("Room3/room3_door2");
		InRoom(5, 3, false, false, true);
		Play.Tap("Game/arrow_back");
		InRoom(3, 2, false, true, false);
		Play.Tap("Room3/room3_door2");
		Play.Tap("Room5/room5_door3");
		InRoom(6, 3, false, false, true);
		Play.Tap("Game/arrow_back");
		InRoom(5, 3, false, false, true);
	}

	[Fact]
	public void APickedUpItemIsSelectedDescribedAndUsedUp() {
		Play.NewGame();
		Play.Tap("Game/arrow_right");
		Play.Tap("Room2/room2_fireplace");
		Play.Tap("Room2Detail1/room2detail1_bottle");
		// The coin stays hidden until the bottle in the second close-up is tapped.
		Assert.False(Play.Shown("Room2Detail2/room2detail2_coin"));
		Play.Tap("Room2Detail2/room2detail2_bottle10");
		Assert.Null(Play.Refused("Room2Detail2/room2detail2_coin"));
		Assert.Equal("隠しても私には無駄ですよ！", Play.Label("Game/textArea"));
		Assert.True(Play.Open("ItemGet"));
		Assert.Equal("item_get_1", Play.Sprite("ItemGet/item"));
		// Closing the item window puts item 1 into the first of the eight bag slots.
		Play.Tap("ItemGet/item_get_batsu");
		Assert.False(Play.Open("ItemGet"));
		Assert.Equal(new int[] { 1, 0, 0, 0, 0, 0, 0, 0 }, Globals.itemBag);
		Assert.Equal("item_1", Play.Sprite("Game/item_bag1"));
		Assert.False(Play.Shown("Room2Detail2/room2detail2_coin"));

		// A first tap on a slot selects its item. A second tap on the already selected slot opens
		// the item window, where tapping the item shows its description.
		Play.Tap("Game/item_bag1");
		Assert.Equal(1, Globals.selectedItem);
		Assert.True(Play.Shown("Game/item_select"));
		Play.Tap("Game/item_bag1");
		Assert.True(Play.Open("ItemGet"));
		Play.Tap("ItemGet/item");
		Assert.Equal("銅のメダルです", Play.Label("Game/textArea"));
		Play.Tap("ItemGet/item_get_batsu");

		Play.Tap("Game/arrow_back");
		Play.Tap("Game/arrow_left");
		Play.Tap("Room1/room1_bookshelf");
		Play.Tap("Room1Detail2/room1detail2_book4");
		Play.Tap("Room1Detail4/room1detail4_move_book1");
		// Using the selected coin on the hole empties its slot to dummy, clears the selection and
		// shows the bronze coin.
		Assert.Null(Play.Refused("Room1Detail4/room1detail4_coin_hole"));
		Assert.Equal("大きさピッタリです♪", Play.Label("Game/textArea"));
		Assert.Equal(new int[8], Globals.itemBag);
		Assert.Equal("dummy", Play.Sprite("Game/item_bag1"));
		Assert.Equal(0, Globals.selectedItem);
		Assert.False(Play.Shown("Game/item_select"));
		Assert.True(Play.Shown("Room1Detail4/room1detail4_coin_bronze"));
	}

	// The fire stone goes on its fifth use; tapping a lit torch again is no use
	[Fact]
	public void ALitTorchTakesNoMoreOfTheFireStone() {
		Play.ContinueAt(3, "storyEvent2");
		// The stone is given and selected directly. Each torch's close-up is then tapped five
		// times.
		GameScript.GetItem(4);
		Play.Tap("Room3/room3_torch_right1");
		Play.Select(4);
		for (int i = 0; i < 5; i++) Play.Tap("Room3Detail7/room3detail7_torch");
		Play.Tap("Game/arrow_back");
		Play.Tap("Room3/room3_platform1");
		Play.Tap("Room3/room3_torch_left1");
		for (int i = 0; i < 5; i++) Play.Tap("Room3Detail6/room3detail6_torch");
		Assert.True(Globals.flags["item4Use_TorchLeft"] && Globals.flags["item4Use_TorchRight"]);
		Assert.Equal(2, Globals.count["stone"]);
		Assert.Equal(4, Globals.selectedItem);
	}

	[Fact]
	public void AFullBagRefusesAPickupAndALostItemClosesTheGap() {
		Play.NewGame();
		// Items 11 to 18 fill all eight slots and set itemAll. The coin can then not be picked up:
		// item2Get stays false and the coin stays shown.
		for (int item = 11; item <= 18; item++) GameScript.GetItem(item);
		Assert.True(Globals.flags["itemAll"]);
		Play.Tap("Room1/room1_bookshelf");
		Play.Tap("Room1Detail2/room1detail2_globe");
		Play.Tap("Room1Detail3/room1detail3_coin");
		Assert.Equal("！アイテム欄がいっぱいです。今あるアイテムを使って下さい。", Play.Label("Game/textAreaOnly"));
		Assert.False(Globals.flags["item2Get"]);
		Assert.True(Play.Shown("Room1Detail3/room1detail3_coin"));

		Play.Tap("Game/item_bag4");
		Assert.Equal(14, Globals.selectedItem);
		// Losing item 13 shifts the later items down one slot and leaves the last slot empty. The
		// selection follows the item (14), not the slot.
		GameScript.LostItem(13);
		Assert.Equal(new int[] { 11, 12, 14, 15, 16, 17, 18, 0 }, Globals.itemBag);
		Assert.Equal("dummy", Play.Sprite("Game/item_bag8"));
		Assert.Equal(14, Globals.selectedItem);
		// Tapping the emptied eighth slot clears the selection.
		Play.Tap("Game/item_bag8");
		Assert.Equal(0, Globals.selectedItem);
		Assert.False(Play.Shown("Game/item_select"));

		// With a slot free, the coin lands at index 7, filling the bag and setting itemAll again.
		// Losing it while it is selected clears both the selection and itemAll.
		Play.Tap("Room1Detail3/room1detail3_coin");
		Assert.Equal(2, Globals.itemBag[7]);
		Assert.True(Globals.flags["itemAll"]);
		Play.Tap("Game/item_bag8");
		GameScript.LostItem(2);
		Assert.Equal(0, Globals.selectedItem);
		Assert.False(Globals.flags["itemAll"]);
	}

	[Fact]
	public void ThePercentageAppearsWithTheTutorialAndRisesWithTheRooms() {
		Play.NewGame();
		// The percentage stays hidden until the tutorial is tapped away. It is three digit sprites
		// with leading digits blank as dummy, so 0 reads dummy, dummy, number_0.
		Assert.False(Play.Shown("Game/parcentage"));
		Play.Tap("Room1/tutorial");
		Assert.True(Play.Shown("Game/parcentage"));
		Assert.False(Play.Shown("Room1/tutorial"));
		Assert.Equal(new string[] { "dummy", "dummy", "number_0" },
			new string[] { Play.Sprite("Game/number1"), Play.Sprite("Game/number2"), Play.Sprite("Game/number3") });

		Play.Tap("Room1/room1_bookshelf");
		Play.Tap("Room1Detail2/room1detail2_globe");
		Play.Tap("Room1Detail3/room1detail3_coin");
		// Picking up the coin raises it to 2, and using it in the hole raises it to 4.
		Assert.Equal("number_2", Play.Sprite("Game/number3"));
		Play.Tap("Game/arrow_back");
		Play.Tap("Room1/room1_bookshelf");
		Play.Tap("Room1Detail2/room1detail2_book4");
		Play.Tap("Room1Detail4/room1detail4_move_book1");
		Play.Tap("Game/item_bag1");
		Play.Tap("Room1Detail4/room1detail4_coin_hole");
		Assert.Equal(4, Globals.count["parcentage"]);
		Assert.Equal("number_4", Play.Sprite("Game/number3"));
	}

	[Fact]
	public void AWrongAnswerSetsEachPuzzleBack() {
		Play.NewGame();
		Play.Tap("Room1/room1_bookshelf");
		Play.Tap("Room1Detail2/room1detail2_jewel_box");
		// One press of button1 steps jewel1 from room1detail5_jewel10 to room1detail5_jewel11. OK
		// on a wrong answer sets it back and leaves the quest uncleared.
		Play.Tap("Room1Detail5/button1");
		Assert.Equal("room1detail5_jewel11", Play.Sprite("Room1Detail5/jewel1"));
		Play.Tap("Room1Detail5/room1detail5_button_ok");
		Assert.Equal("room1detail5_jewel10", Play.Sprite("Room1Detail5/jewel1"));
		Assert.False(Globals.flags["R1_JewelBoxQuestClear"]);

		// Each dial row holds the room, the flag needed, the object tapped in the room and the
		// object tapped next. Then come the close-up layout, its OK button, the number sprite
		// prefix and the clear flag. Where both tapped objects are the same, it is tapped twice.
		string[][] dials = {
			new string[] { "3", "item6Use", "Room3/room3_desk", "Room3Detail1/room3detail1_treasure_box1", "Room3Detail8", "room3detail8_button_ok", "room3detail8_number", "R3_TreasureBoxQuestClear" },
			new string[] { "5", "item15Use_WoodBox", "Room5/room5_wood_box1", "Room5/room5_wood_box1", "Room5Detail4", "room5detail4_button_ok", "room5detail4_number", "R5_WoodBoxQuestClear" },
			new string[] { "5", "item19Use_Door", "Room5/room5_door2", "Room5/room5_door2", "Room5Detail6", "room5detail6_button_ok", "room5detail6_number", "R5_DoorQuestClear" },
		};
		foreach (string[] dial in dials) {
			Play.ContinueAt(int.Parse(dial[0]), "storyEvent2", dial[1]);
			Play.Tap(dial[2]);
			Play.Tap(dial[3]);
			Play.Tap(dial[4] + "/number1");
			Assert.Equal(dial[6] + "1", Play.Sprite(dial[4] + "/number1"));
			Play.Tap(dial[4] + "/" + dial[5]);
			Assert.Equal(dial[6] + "0", Play.Sprite(dial[4] + "/number1"));
			Assert.False(Globals.flags[dial[7]]);
		}

		Play.ContinueAt(6, "storyEvent3", "item22Use");
		Play.Tap("Room6/room6_crest");
		// Eight presses in this order leave the quest open. A ninth press, of button1, clears it
		// and shows the second dragon.
		foreach (int button in new int[] { 6, 4, 1, 6, 4, 5, 2, 3 }) Play.Tap("Room6Detail2/button" + button);
		Assert.False(Globals.flags["R6_ButtonQuestClear"]);
		Play.Tap("Room6Detail2/button1");
		Assert.True(Globals.flags["R6_ButtonQuestClear"]);
		Assert.True(Play.Shown("Room6/room6_dragon2"));
	}

	[Fact]
	public void TheEscapeEndsOnTheClearScreenWhoseButtonsAndBackKeyWork() {
		Play.ContinueAt(6, "storyEvent3", "R6_ButtonQuestClear");
		// With the button quest cleared, the dragon's line and one Advance leave the clear screen
		// open alone. The clear analytics event is printed and the clear screen's ad is placed.
		Assert.Null(Play.Refused("Room6/room6_dragon2"));
		Assert.Equal("ゴゴゴ（助かったぞ）", Play.Label("Game/textArea"));
		Play.Advance();
		Assert.True(Play.Open("Clear"));
		Assert.False(Play.Open("Game"));
		Assert.True(Play.Printed("analytics director clear clear"));
		Assert.Equal("DornetroAd 0 -336", Play.Ads());
		Assert.Equal(2, Globals.count["parcentage"]);

		// Each of the three link buttons prints the link it opens, and the top button returns to
		// the title.
		Play.Tap("Clear/clear_button_review");
		Assert.True(Play.Printed("Application.OpenURL market://details?id=com.example.escapegame"));
		Play.Tap("Clear/clear_button_more");
		Assert.True(Play.Printed("Application.OpenURL https://play.google.com/store/apps/details?id=com.MIVATRA.moneyFarm&referrer=utm_source%3DcastlePrincess_Clear%26utm_medium%3DcastlePrincess_Clear%26utm_content%3DcastlePrincess_Clear"));
		Play.Tap("Clear/clear_button_next");
		Assert.True(Play.Printed("Application.OpenURL http://moe.dornetro.example/category.html?category=escape"));
		Play.Tap("Clear/clear_button_top");
		Assert.True(Play.Open("Title"));

		// After a new boot and continue, one tap on the dragon reaches the clear screen again with
		// the percentage still 2. The back key there returns to the title.
		Play.Boot();
		Play.Tap("Title/title_button_continue");
		Play.Tap("Room6/room6_dragon2");
		Assert.True(Play.Open("Clear"));
		Assert.Equal(2, Globals.count["parcentage"]);
		Engine.PressKey(KeyCode.Escape);
		Assert.True(Play.Open("Title"));
	}

	[Fact]
	public void TheBackKeyInTheGameSavesAndReturnsToTheTitle() {
		Play.NewGame();
		Play.Tap("Room1/room1_bookshelf");
		Play.Tap("Room1Detail2/room1detail2_globe");
		Play.Tap("Room1Detail3/room1detail3_coin");
		// The back key in mid-game returns to the title with no ad. After a new boot, continue
		// restores the picked-up coin and its flag.
		Engine.PressKey(KeyCode.Escape);
		Assert.True(Play.Open("Title"));
		Assert.Equal("", Play.Ads());

		Play.Boot();
		Play.Tap("Title/title_button_continue");
		Assert.Equal(2, Globals.itemBag[0]);
		Assert.True(Globals.flags["item2Get"]);
	}

	[Fact]
	public void ATapMovesTheTapEffectThereAndFadesItOut() {
		Play.NewGame();
		// Tapping the desk puts the effect at x 0 and starts its fade, with alpha below 1.
		Assert.Null(Play.Refused("Room1/room1_desk"));
		Engine.Frame();
		Transform effect = Play.Find("Game/tapEffect").transform;
		Assert.Equal(0f, effect.localPosition.x);
		Assert.True(effect.GetComponent<UISprite>().alpha < 1f);
		Assert.Null(Play.Refused("Room1/hint_coin1"));
		// After tapping the hint coin, a quarter-second of frames moves the effect to (120, 50).
		Engine.Frames(0.25f);
		Assert.Equal(120f, effect.localPosition.x);
		Assert.Equal(50f, effect.localPosition.y);
		Assert.True(effect.GetComponent<UISprite>().alpha < 1f);
		// Half a second later it rests at x 1500, beyond the 320 half-width of the 640-wide
		// screen, with alpha back at 1.
		Engine.Frames(0.5f);
		Assert.Equal(1500f, effect.localPosition.x);
		Assert.Equal(1f, effect.GetComponent<UISprite>().alpha);
	}
}
