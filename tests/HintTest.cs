/*
 * Drives the hint system: hint coins picked up in rooms, the paged hint list, unlocking a hint for
 * one coin and its detailed part for three, and the popups in between. The coin balance is read
 * with Play.Balance. LinkBlastPointServerUtils.unreachable is a static switch that makes
 * point-server calls fail; each test that turns it on turns it off again. Every such failure is
 * expected to open TitlePop and leave the coin flags and the balance as they were. Ads, analytics
 * and links are checked as printed lines or through Play.Ads.
 */
using UnityEngine;
using Xunit;

public class HintTest {
	// Four hint coins from rooms 4, 3 and 1, then the hint list open
	static void FourCoinsAndTheHintList() {
		Play.ContinueAt(4, "storyEvent1", "item1Use", "item2Use", "item3Use");
		Play.Tap("Room4/hint_coin6");
		Play.Tap("Room4/room4_desk");
		Play.Tap("Room4Detail1/hint_coin7");
		Play.Tap("Game/arrow_back");
		Play.Tap("Game/arrow_left");
		Play.Tap("Room3/hint_coin4");
		Play.Tap("Game/arrow_right");
		Play.Tap("Game/arrow_back");
		// The route ends with a balance of 4. Later tests spend one coin on an unlock and three on
		// that hint's detailed part.
		Play.Tap("Room1/hint_coin1");
		Play.Tap("Game/hint_button");
	}

	[Fact]
	public void AHintCoinIsCreditedOnTheServerOnceAndStaysTaken() {
		Play.NewGame();
		// One coin credits the balance to 1 and hides the coin. Leaving by the back key and
		// pressing start again does not bring it back.
		Play.Tap("Room1/hint_coin1");
		Assert.Equal(1, Play.Balance());
		Assert.True(Play.Open("ItemGet"));
		Assert.Equal("item_get_100", Play.Sprite("ItemGet/item"));
		Assert.Equal("ヒントコインを入手しました", Play.Label("Game/textAreaOnly"));
		Assert.True(Play.Printed("analytics director coin 1"));
		Assert.False(Play.Shown("Room1/hint_coin1"));

		Engine.PressKey(KeyCode.Escape);
		Play.Tap("Title/title_button_start");
		Assert.False(Play.Shown("Room1/hint_coin1"));
		Assert.Equal(1, Globals.coinCount["hintCoin"]);

		Play.Tap("Game/arrow_right");
		Play.Tap("Room2/room2_chair");
		// With the server unreachable, a coin pickup opens TitlePop and leaves the coin shown, its
		// flag false and the balance at 1.
		LinkBlastPointServerUtils.unreachable = true;
		Play.Tap("Room2Detail3/hint_coin3");
		Assert.True(Play.Open("TitlePop"));
		Assert.False(Globals.coinFlags["hintCoin3Get"]);
		Assert.True(Play.Shown("Room2Detail3/hint_coin3"));
		LinkBlastPointServerUtils.unreachable = false;
		Assert.Equal(1, Play.Balance());
	}

	[Fact]
	public void TheHintListPagesThroughTwelveHintsAndLinksOut() {
		Play.NewGame();
		Play.Tap("Room1/hint_coin1");
		Play.Tap("Game/hint_button");
		Assert.True(Play.Open("HintList"));
		Assert.Equal("", Play.Ads());
		// nowPoint/number_2 shows the balance's digit, 1 here and 0 once it is spent.
		Assert.Equal("number_1", Play.Sprite("HintList/nowPoint/number_2"));
		Assert.Equal("hint_list_button1", Play.Sprite("HintList/hint_list_button1"));
		// Hints show four to a page over three pages. The first page has its left arrow off
		// screen, the third shows hint 12 in its fourth slot with no right arrow, and page two
		// starts with hint 5.
		Assert.Equal("hint_page_move_arrow_left is off screen", Play.Refused("HintList/hint_page_move_arrow_left"));
		Play.Tap("HintList/hint_page_move_arrow_right");
		Play.Tap("HintList/hint_page_move_arrow_right");
		Assert.Equal("hint_list_button12", Play.Sprite("HintList/hint_list_button4"));
		Assert.Equal("hint_list_before12", Play.Sprite("HintList/hint_list_before4"));
		Assert.NotNull(Play.Refused("HintList/hint_page_move_arrow_right"));
		Play.Tap("HintList/hint_page_move_arrow_left");
		Assert.Equal("hint_list_button5", Play.Sprite("HintList/hint_list_button1"));

		// With one coin counted, hintCoinRest shows number_7, which is 8 - 1. Setting the count to
		// 8 shows the completed popup instead.
		Play.Tap("HintList/hint_coin_conf");
		Assert.True(Play.Shown("HintPop/hintCoinRest"));
		Assert.Equal("number_7", Play.Sprite("HintPop/hintCoinRest/restCoin/number2"));
		Assert.Equal("NendIconAd_bottom 0 -220", Play.Ads());
		Play.Tap("HintPop/hintCoinRest/hint_popup_batsu");
		Assert.False(Play.Open("HintPop"));
		Globals.coinCount["hintCoin"] = 8;
		Play.Tap("HintList/hint_coin_conf");
		Assert.True(Play.Shown("HintPop/hintCoinComp"));
		Play.Tap("HintPop/hintCoinComp/hint_popup_batsu");

		// The coin page replaces the list. Its offer wall opens, but the balance stays 1.
		Play.Tap("HintList/hint_coin_get");
		Assert.True(Play.Open("HintCoin"));
		Assert.False(Play.Open("HintList"));
		Play.Tap("HintCoin/hint_coin_offerwall");
		Assert.True(Play.Printed("offer wall opened"));
		Assert.Equal(1, Play.Balance());
		Play.Tap("HintCoin/hint_back_arrow");
		Assert.True(Play.Open("HintList"));
		Assert.False(Play.Open("HintCoin"));

		Play.Tap("HintList/hint_list_banner");
		Assert.True(Play.Printed("Application.OpenURL http://games.example/category.html?category=escape"));
		Play.Tap("HintList/hint_list_game_detail22");
		Assert.True(Play.Printed("Application.OpenURL https://play.google.com/store/apps/details?id=com.MIVATRA.slimeClicker&referrer=utm_source%3DcastlePrincess_HintList%26utm_medium%3DcastlePrincess_HintList%26utm_content%3DcastlePrincess_HintList"));

		// Leaving the list shows the interstitial and swaps the ads. Reopening it starts back on
		// page one.
		Play.Tap("HintList/hint_back_arrow");
		Assert.False(Play.Open("HintList"));
		Assert.True(Play.Printed("interstitial ad shown"));
		Assert.Equal("DornetroBannerAd 0 -504", Play.Ads());
		Play.Tap("Game/hint_button");
		Assert.Equal("hint_list_button1", Play.Sprite("HintList/hint_list_button1"));
	}

	[Fact]
	public void AHintIsUnlockedWithOneCoinAndOpensAfterwards() {
		Play.NewGame();
		// With no coins, a locked hint offers the offer wall. After a coin is picked up, the same
		// button asks to spend it.
		Play.Tap("Game/hint_button");
		Play.Tap("HintList/hint_list_button2");
		Assert.True(Play.Shown("HintPop/hintCoinGet"));
		Play.Tap("HintPop/hint_popup_yes");
		Assert.True(Play.Printed("offer wall opened"));
		Play.Tap("HintPop/hint_popup_no");
		Assert.False(Play.Open("HintPop"));
		Play.Tap("HintList/hint_back_arrow");

		Play.Tap("Room1/hint_coin1");
		Play.Tap("Game/hint_button");
		Play.Tap("HintList/hint_list_button2");
		Assert.True(Play.Shown("HintPop/hintCoinUse"));
		// Spending the coin drops the balance to 0 and sets coinUse_Hint2. The hint's locked mark
		// hint_list_before2 turns dummy, and the button now opens the hint itself.
		Play.Tap("HintPop/hint_popup_yes");
		Assert.Equal(0, Play.Balance());
		Assert.True(Globals.coinFlags["coinUse_Hint2"]);
		Assert.False(Play.Open("HintPop"));
		Assert.True(Play.Open("HintList"));
		Assert.Equal("dummy", Play.Sprite("HintList/hint_list_before2"));
		Assert.Equal("number_0", Play.Sprite("HintList/nowPoint/number_2"));

		Play.Tap("HintList/hint_list_button2");
		Assert.True(Play.Open("Hint"));
		Assert.False(Play.Open("HintList"));
		Assert.Equal("hint_2", Play.Sprite("Hint/hint_text"));
		Assert.True(Play.Printed("analytics director hint 2"));
		Assert.Equal("DornetroBannerAd 0 -504, NendIconAd_bottom 0 -362", Play.Ads());
		Play.Tap("Hint/hint_back_list");
		Assert.True(Play.Open("HintList"));
	}

	[Fact]
	public void ADetailedHintCostsThreeCoinsAndLeadsBackEveryWay() {
		FourCoinsAndTheHintList();
		// With four coins, unlocking hint 1 leaves 3, exactly the detailed hint's price, so buying
		// it brings the balance to 0.
		Play.Tap("HintList/hint_list_button1");
		Play.Tap("HintPop/hint_popup_yes");
		Play.Tap("HintList/hint_list_button1");
		Assert.True(Play.Shown("Hint/hint_more_hint_before"));
		Assert.False(Play.Shown("Hint/hint_more_hint_after"));
		Play.Tap("Hint/hint_more_hint_before");
		Assert.True(Play.Shown("HintPop/hintMoreCoinUse"));
		Play.Tap("HintPop/hint_popup_no");
		Assert.False(Play.Open("HintPop"));
		Play.Tap("Hint/hint_more_hint_before");
		Play.Tap("HintPop/hint_popup_yes");
		Assert.Equal(0, Play.Balance());
		Assert.True(Globals.coinFlags["coinUse_HintMore1"]);
		Assert.False(Play.Shown("Hint/hint_more_hint_before"));

		Play.Tap("Hint/hint_more_hint_after");
		Assert.True(Play.Open("HintMore"));
		Assert.False(Play.Open("Hint"));
		Assert.Equal("more_hint_1", Play.Sprite("HintMore/more_hint_text"));
		Assert.True(Play.Printed("analytics director hintMore 1"));
		Assert.Equal("DornetroBannerAd 0 -504, NendIconAd_bottom 0 -362", Play.Ads());
		// From the detailed hint, back_hint returns to the hint and back_list to the list.
		// back_arrow closes them all and leaves only the banner ad.
		Play.Tap("HintMore/hint_back_hint");
		Assert.True(Play.Open("Hint"));
		Play.Tap("Hint/hint_more_hint_after");
		Play.Tap("HintMore/hint_back_list");
		Assert.True(Play.Open("HintList"));
		Play.Tap("HintList/hint_list_button1");
		Play.Tap("Hint/hint_more_hint_after");
		Play.Tap("HintMore/hint_back_arrow");
		Assert.False(Play.Open("HintMore"));
		Assert.Equal("DornetroBannerAd 0 -504", Play.Ads());

		Play.Tap("Game/hint_button");
		Play.Tap("HintList/hint_list_button1");
		// The hint screen's own back arrow also closes it.
		Play.Tap("Hint/hint_back_arrow");
		Assert.False(Play.Open("Hint"));
	}

	[Fact]
	public void ADetailedHintWithTwoCoinsOrFewerAsksForMore() {
		Play.NewGame();
		Play.Tap("Room1/hint_coin1");
		Play.Tap("Game/hint_button");
		Play.Tap("HintList/hint_list_button1");
		// After the unlock the balance is 0, so the detailed hint asks for more coins. Declining
		// leaves it locked.
		Play.Tap("HintPop/hint_popup_yes");
		Play.Tap("HintList/hint_list_button1");
		Play.Tap("Hint/hint_more_hint_before");
		Assert.True(Play.Shown("HintPop/hintMoreCoinGet"));
		Play.Tap("HintPop/hint_popup_yes");
		Assert.True(Play.Printed("offer wall opened"));
		Play.Tap("HintPop/hint_popup_no");
		Assert.False(Play.Open("HintPop"));
		Assert.False(Globals.coinFlags["coinUse_HintMore1"]);
	}

	[Fact]
	public void EveryPointServerFailureOnTheHintPathsShowsTitlePop() {
		FourCoinsAndTheHintList();
		// The server is cut at three points: unlocking a hint, opening the list and buying the
		// detailed hint. Each opens TitlePop and spends nothing. The balance ends at the 3 left
		// after the one unlock made while the server was up.
		LinkBlastPointServerUtils.unreachable = true;
		Play.Tap("HintList/hint_list_button1");
		Play.Tap("HintPop/hint_popup_yes");
		Assert.True(Play.Open("TitlePop"));
		Assert.False(Play.Open("HintPop"));
		Assert.False(Globals.coinFlags["coinUse_Hint1"]);
		Play.Tap("TitlePop/title_pop_batsu");

		Play.Tap("HintList/hint_back_arrow");
		Play.Tap("Game/hint_button");
		Assert.True(Play.Open("TitlePop"));
		Assert.False(Play.Open("HintList"));
		Play.Tap("TitlePop/title_pop_batsu");

		LinkBlastPointServerUtils.unreachable = false;
		Play.Tap("Game/hint_button");
		Play.Tap("HintList/hint_list_button1");
		Play.Tap("HintPop/hint_popup_yes");
		Play.Tap("HintList/hint_list_button1");
		LinkBlastPointServerUtils.unreachable = true;
		Play.Tap("Hint/hint_more_hint_before");
		Play.Tap("HintPop/hint_popup_yes");
		Assert.True(Play.Open("TitlePop"));
		Assert.False(Globals.coinFlags["coinUse_HintMore1"]);
		LinkBlastPointServerUtils.unreachable = false;
		Assert.Equal(3, Play.Balance());
	}
}
