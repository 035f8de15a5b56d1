/*
 * Drives the hint list screen. Initialize caches the screen's child objects by name and wires
 * every button; DisplayHintList then shows the screen, and PageMove redraws the four hint slots
 * for the current page. The static page and hintNumber fields are shared state. hintNumber is set
 * when a slot is tapped and is read by HintMore.DisplayMoreHint to choose what to show. Initialize
 * must run before the other methods, because all of them look objects up in GO or GOScroll by
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class HintList {
	#region メンバ変数宣言
	/// <summary>
	/// ヒント一覧を作成した時に作成したゲームオブジェクトを格納
	/// 引数に対応した名前のゲームオブジェクトを返す
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	/// <summary>
	/// Same name-to-object lookup as GO, but built only from the scrollView child, which holds the
	/// slot buttons, page arrows and banners; looking up a missing name throws.
	/// </summary>
	public static Dictionary<string, GameObject> GOScroll = new Dictionary<string, GameObject>();
	/// <summary>
	/// Pages 1 to 3 with four slots each give hint numbers 1 to 12; the arrow handlers step this by
	/// one, and PageMove moves the arrow that would leave that range to x 1500.
	/// </summary>
	public static int page = 1;		// ヒントリストのページ
	/// <summary>
	/// 1-based hint index, set by OnClick_HintList as (page - 1) * 4 + slot and read by HintMore to
	/// pick its sprite and analytics key.
	/// </summary>
	public static int hintNumber = 0;	// 現在見ているヒントの番号
	public static int hintDefault = 12;	// ヒントの数；
	/// <summary>
	/// Inserted as utm_source, utm_medium and utm_content inside the referrer parameter of each
	/// store link; %3D and %26 are the URL-encoded = and &amp;, so the whole set stays one referrer
	/// value.
	/// </summary>
	public static string hintListTargetPackage_AnalyticsTag = "castlePrincess_HintList";	// ブリッジカウント時のトラッキング対象
	#endregion

	/// <summary>
	/// Fills GO and GOScroll from the HintList sub-layout, then attaches one handler per button;
	/// handlers read page and the global flags when tapped, not when registered.
	/// </summary>
	public static void Initialize() {

		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["HintList"]);
		GOScroll = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["HintList"].transform.Find("scrollView"));

		// ヒントリスト_戻るボタンイベントハンドラ
		ClickEvent.SetOnClickEvent(GO["hint_back_arrow"], () => {
			// Restores the game screen's ad layout and shows an interstitial before closing the
			// list.
			GameScript.SetAdPosition();
			dornetroUnityPlugin2.showNendInterstitialAd();
			Control.subLayouts["HintList"].SetActive(false);
		});
		// ヒントリスト_コインコレクション周りを見るボタン
		ClickEvent.SetOnClickEvent(GOScroll["hint_coin_conf"], () => {
			// When the diffusion flag is set, the full coin total is one above
			// hintCoinRest_default. A count equal to the full total shows the completed view, and
			// any other count shows the remaining-coins view.
			if(!Globals.flags["diffusion"]){
				if(Globals.coinCount["hintCoin"]==HintPop.hintCoinRest_default){
					HintPop.DisplayCoinComp();
				}else{
					HintPop.DisplayCoinRest();
				}
			}else{
				if(Globals.coinCount["hintCoin"]==HintPop.hintCoinRest_default+1){
					HintPop.DisplayCoinComp();
				}else{
					HintPop.DisplayCoinRest();
				}
			}
		});
		// Swaps the list for the coin-earning screen.
		ClickEvent.SetOnClickEvent(GOScroll["hint_coin_get"], () => {
			Control.subLayouts["HintCoin"].SetActive(true);
			Control.subLayouts["HintList"].SetActive(false);
		});

		// ヒントリスト_ページ送りボタン右側イベンド
		ClickEvent.SetOnClickEvent(GOScroll["hint_page_move_arrow_right"], () => {
			page ++;
			PageMove();
		});
		// ヒントリスト_ページ送りボタン左側イベンド
		ClickEvent.SetOnClickEvent(GOScroll["hint_page_move_arrow_left"], () => {
			page --;
			PageMove();
		});

		// ヒントリスト_選択ボタンイベント	
		for (int i = 1; i <= 4; i++) {
			// Copied per iteration because a lambda in a for loop captures the single loop
			// variable, which would read 5 in every handler once the loop ends.
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GOScroll["hint_list_button" + i_copy], () => {
				OnClick_HintList(i_copy);
			});

		}

		// ヒントリスト_別のゲーム_ブリッジカウント
		ClickEvent.SetOnClickEvent(GOScroll["hint_list_banner"], () => {
			Application.OpenURL("http://games.example/category.html?category=escape");
		});
		// ヒントリスト_その他のゲーム
		ClickEvent.SetOnClickEvent(GOScroll["hint_list_other_banner"], () => {
			Application.OpenURL("http://appsite.example/c/collection/");
		});


		// その他パッケージに遷移するボタンの生成
		// 脱出系
		ClickEvent.SetOnClickEvent(GOScroll["hint_list_game_detail11"], () => {
			// Every store button builds its link the same way with the same tracking tag; only the
			// package id differs among the six.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.escapeFromNotOpenTreasureBox&referrer=utm_source%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_medium%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_content%3D" + hintListTargetPackage_AnalyticsTag);
		});
		ClickEvent.SetOnClickEvent(GOScroll["hint_list_game_detail12"], () => {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.escapeFromMoonPrincess&referrer=utm_source%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_medium%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_content%3D" + hintListTargetPackage_AnalyticsTag);
		});
		ClickEvent.SetOnClickEvent(GOScroll["hint_list_game_detail13"], () => {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.escapeFromRedRidingHood&referrer=utm_source%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_medium%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_content%3D" + hintListTargetPackage_AnalyticsTag);
		});

		// クリッカー系
		ClickEvent.SetOnClickEvent(GOScroll["hint_list_game_detail21"], () => {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.moneyFarm&referrer=utm_source%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_medium%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_content%3D" + hintListTargetPackage_AnalyticsTag);
		});
		ClickEvent.SetOnClickEvent(GOScroll["hint_list_game_detail22"], () => {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.slimeClicker&referrer=utm_source%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_medium%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_content%3D" + hintListTargetPackage_AnalyticsTag);
		});
		ClickEvent.SetOnClickEvent(GOScroll["hint_list_game_detail23"], () => {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.wadBillsWar&referrer=utm_source%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_medium%3D" + hintListTargetPackage_AnalyticsTag + "%26utm_content%3D" + hintListTargetPackage_AnalyticsTag);
		});
	}

	/// <summary>
	/// ヒント一覧を表示する
	/// </summary>
	public static void DisplayHintList() {
		// Clears the countdown flag and hides the hint and further-hint screens so only the list
		// is active, then redraws the page; page is not reset, so the list reopens on the page
		// last viewed.
		Globals.flags["countdown"] = false;
		Control.subLayouts["Hint"].SetActive(false);
		Control.subLayouts["HintMore"].SetActive(false);
		Control.subLayouts["HintList"].SetActive(true);
		PageMove();
		SetAdPosition();
		HintPop.NowPoint();
	}

	/// <summary>
	/// ヒント一覧のflipする時のイベント
	/// </summary>
	public static void PageMove(){
		// Slot i shows hint (page - 1) * 4 + i, e.g. page 2 slot 3 is hint 7, which loads the
		// sprite hint_list_button7.
		for(int i = 1; i <= 4 ; i++){
			ImageUtils.ChangeSprite(GOScroll["hint_list_button" + i],"hint_list_button" + ((page - 1) * 4 + i));
			// A false coinUse flag means no coin has been spent on that hint, so its cover sprite
			// is drawn over the slot; once spent, the cover becomes the sprite named dummy.
			if(!Globals.coinFlags["coinUse_Hint" + ((page - 1) * 4 + i)]){
				ImageUtils.ChangeSprite(GOScroll["hint_list_before" + i],"hint_list_before" + ((page - 1) * 4 + i));
			}else{
				ImageUtils.ChangeSprite(GOScroll["hint_list_before" + i],"dummy");
			}
		}
		// Page 1 has no left arrow and page 3 no right arrow, so each is moved to x 1500; other
		// pages place both arrows at y -190.
		if(page == 1){
			GOScroll["hint_page_move_arrow_right"].transform.localPosition = new Vector3(300f,-190f,0);
			GOScroll["hint_page_move_arrow_left"].transform.localPosition = new Vector3(1500f,0,0);
			GOScroll["hint_list_button1"].transform.localPosition = new Vector3(0,270f,0);
			GOScroll["hint_list_button2"].transform.localPosition = new Vector3(0,160f,0);
			GOScroll["hint_list_button3"].transform.localPosition = new Vector3(0,50f,0);
			GOScroll["hint_list_button4"].transform.localPosition = new Vector3(0,-60f,0);
		}else if(page == 3){
			// Unlike the other branches, this one leaves the slot buttons where they are.
			GOScroll["hint_page_move_arrow_right"].transform.localPosition = new Vector3(1500f,0,0);
			GOScroll["hint_page_move_arrow_left"].transform.localPosition = new Vector3(-300f,-190f,0);
		}else{
			GOScroll["hint_page_move_arrow_right"].transform.localPosition = new Vector3(300f,-190f,0);
			GOScroll["hint_page_move_arrow_left"].transform.localPosition = new Vector3(-300f,-190f,0);
			GOScroll["hint_list_button1"].transform.localPosition = new Vector3(0,270f,0);
			GOScroll["hint_list_button2"].transform.localPosition = new Vector3(0,160f,0);
			GOScroll["hint_list_button3"].transform.localPosition = new Vector3(0,50f,0);
			GOScroll["hint_list_button4"].transform.localPosition = new Vector3(0,-60f,0);
		}
	}

	/// <summary>
	/// ヒントリストでボタンをタップした時のイベント
	/// </summary>
	/// <param name="listNumber">リスト番号</param>
	public static void OnClick_HintList(int listNumber){
		// Only the iteration matching listNumber acts, so a value outside 1 to 4 changes nothing,
		// not even hintNumber.
		for(int i = 1; i <= 4; i ++){
			if(listNumber == i){
				hintNumber = (page - 1) * 4 + i;
				if(!Globals.coinFlags["coinUse_Hint" + ((page - 1) * 4 + i)]) {
					// For a locked hint, having no coins opens the coin-earning popup; otherwise
					// the popup offering to spend one opens.
					if(HintPop.coinCount==0){
						HintPop.DisplayCoinGet_Hint();
					}else{
						HintPop.DisplayCoinUse_Hint();
					}
				}else{
					// Already paid for, so the hint opens directly and the list closes.
					Hint.DisplayHint();
					Control.subLayouts["HintList"].SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Hides every ad while the list is shown.
	/// </summary>
	public static void SetAdPosition(){
		AdManager manager = AdManager.GetInstance();
		manager.HideAll();
	}
}
