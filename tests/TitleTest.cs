/*
 * Tests the title screen end to end through the Play helpers, each test starting from a fresh or
 * saved state. Play.Boot without Play.Fresh keeps PlayerPrefs, so it stands for a restart with the
 * save intact. The tests cover when Continue shows, what a new start resets or keeps, what
 * Continue restores, the pop shown when the point server is unreachable, and the back key.
 */
using UnityEngine;
using Xunit;

public class TitleTest {
	[Fact]
	public void TheTitleShowsContinueOnlyOnceAGameIsSaved() {
		Play.Fresh();
		Assert.True(Play.Open("Title"));
		Assert.True(Play.Shown("Title/title_button_start"));
		Assert.False(Play.Shown("Title/title_button_continue"));

		Play.Tap("Title/title_button_start");
		// Starting a game is enough to save one, so Continue shows after this reboot.
		Play.Boot();
		Assert.True(Play.Shown("Title/title_button_continue"));
	}

	[Fact]
	public void ANewGameOpensRoomOneWithItsStoryAndKeepsTheCoins() {
		Play.ContinueAt(3, "storyEvent1");
		Play.Tap("Room3/room3_bat");
		Play.Tap("Room3Detail3/room3detail3_bandage");
		Play.Tap("Game/arrow_back");
		Play.Tap("Room3/hint_coin4");
		Engine.PressKey(KeyCode.Escape);

		// Refused instead of Tap leaves the opening story unadvanced, so the event panel can still
		// be checked below.
		Assert.Null(Play.Refused("Title/title_button_start"));
		Assert.True(Play.Open("Game"));
		Assert.True(Play.Open("Room1"));
		Assert.False(Play.Open("Room3"));
		Assert.Equal("background_area1", Play.Sprite("Game/background"));
		Assert.True(Play.Shown("Game/eventPanel"));
		Assert.Equal("ドラゴンにさらわれそうなお姫様を守りに来たのに", Play.Label("Game/textAreaBig1"));
		// All eight bag slots are empty again.
		Assert.Equal(new int[8], Globals.itemBag);
		Assert.False(Globals.flags["item8Get"]);
		Assert.True(Globals.coinFlags["hintCoin4Get"]);
		// Only the hint coin taken before the restart counts.
		Assert.Equal(1, Globals.coinCount["hintCoin"]);
	}

	[Fact]
	public void ContinueResumesTheSavedRoomBagAndFlagsAfterARestart() {
		Play.NewGame();
		Play.Tap("Game/arrow_right");
		Play.Tap("Room2/room2_fireplace");
		Play.Tap("Room2Detail1/room2detail1_bottle");
		Play.Tap("Room2Detail2/room2detail2_bottle10");
		Play.Tap("Room2Detail2/room2detail2_coin");
		Play.Tap("Game/arrow_back");
		Play.Tap("Game/arrow_left");

		Play.Boot();
		Play.Tap("Title/title_button_continue");
		Assert.True(Play.Open("Room1"));
		Assert.False(Play.Shown("Game/eventPanel"));
		Assert.Equal(1, Globals.itemBag[0]);
		Assert.Equal("item_1", Play.Sprite("Game/item_bag1"));
		Assert.True(Globals.flags["openingEvent"]);
		Assert.True(Globals.flags["item1Get"]);
		Assert.Equal(2, Globals.count["parcentage"]);
	}

	[Fact]
	public void AnUnreachablePointServerStopsStartAndContinueWithTitlePop() {
		Play.NewGame();
		Play.Boot();
		// Set after the boot, so only the button taps meet the unreachable server.
		LinkBlastPointServerUtils.unreachable = true;
		foreach (string button in new string[] { "Title/title_button_start", "Title/title_button_continue" }) {
			Play.Tap(button);
			Assert.True(Play.Open("Title"));
			Assert.True(Play.Open("TitlePop"));
			// Closing the pop returns to the plain title for the next button.
			Play.Tap("TitlePop/title_pop_batsu");
			Assert.False(Play.Open("TitlePop"));
		}
	}

	[Fact]
	public void TheBackKeyOnTheTitleQuits() {
		Play.Fresh();
		Engine.PressKey(KeyCode.Escape);
		Assert.True(Engine.quitRequested);
		Assert.True(Play.Printed("Application.Quit"));
	}
}
