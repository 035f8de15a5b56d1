/*
 * Connects clicks in one room's main layout and its seven detail layouts to puzzle handlers, and
 * keeps what is on screen in line with the shared flag dictionaries in Globals. Initialize must
 * run first, because it caches the sub-layouts and the child-object dictionaries that every other
 * method reads. OnChangeRoom closes all detail views, resets the short-lived toggles and the jewel
 * panels, then redraws. Each handler changes Globals flags or counts and then calls
 * ChangeImagesByFlag, which works out the shown or hidden state of every object from those flags
 * rather than tracking changes one by one. The jewel box puzzle keeps its rotations in the static
 * panel array.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// All members that do work are static, so handlers share state through the static fields below
/// rather than through a component instance.
/// </summary>
public class Room1 : MonoBehaviour {

	//関数の参照
	//入力アクション参照
	public static void Initialize(){
		//サブレイアウトを参照
		detailLayout1 = Control.subLayouts ["Room1Detail1"];
		detailLayout2 = Control.subLayouts ["Room1Detail2"];
		detailLayout3 = Control.subLayouts ["Room1Detail3"];
		detailLayout4 = Control.subLayouts ["Room1Detail4"];
		detailLayout5 = Control.subLayouts ["Room1Detail5"];
		detailLayout6 = Control.subLayouts ["Room1Detail6"];
		detailLayout7 = Control.subLayouts ["Room1Detail7"];


		//ゲームオブジェクトを参照
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room1"]);
		// Each dictionary is keyed by child object name, and every lookup here and in
		// ChangeImagesByFlag uses the Dictionary indexer, so a renamed or missing child throws
		// KeyNotFoundException.
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);
		GO_detail7 = GameObjectUtils.FindAllChildrenGameObject(detailLayout7);
		
		//各イベント
		ClickEvent.SetOnClickEvent (GO["hint_coin1"], delegate() { //ヒントコイン1
			// UPCoin gets two callbacks: the first grants the coin through HintCoin1Get, and the
			// second activates the TitlePop sub-layout.
			HintPop.UPCoin (HintPop.coinGet, delegate() {
				HintCoin1Get ();
			}, delegate() {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		}, UIButtonMessage.Trigger.OnClick);

		// This coin lives in detail layout 6. The jewel box click opens that layout only once
		// R1_JewelBoxQuestClear is set; otherwise it is reached through answer_after.
		ClickEvent.SetOnClickEvent (GO_detail6["hint_coin2"], delegate() { //ヒントコイン2
			HintPop.UPCoin (HintPop.coinGet, delegate() {
				HintCoin2Get ();
			}, delegate() {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO["tutorial"], delegate() { //チュートリアルボタン
			OnClick_Tutorial ();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO["room1_wall_hole"], delegate() { //隠し部屋への移動
			OnClick_MoveRoom4 ();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO["room1_desk"], delegate() { //机
			// SetDetailModeArrow is paired with activating a detail layout here and for every
			// other detail view opened below.
			GameScript.SetDetailModeArrow ();
			detailLayout1.SetActive (true);
		}, UIButtonMessage.Trigger.OnClick);
		
		// Both book sprites call the same toggle, so tapping whichever one is visible flips
		// bookMove and swaps the two sprites.
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_book1"], delegate() { //本
			OnClickDetail_BookMove ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_book2"], delegate() {
			OnClickDetail_BookMove ();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_tea1"], delegate() { //ティーカップ
			OnClickDetail_TeaMove ();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_tea2"], delegate() {
			OnClickDetail_TeaMove ();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_candle"], delegate() { //キャンドル
			OnClickDetail_StoneUse_Candle();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO["room1_bookshelf"], delegate() { //本棚
			GameScript.SetDetailModeArrow ();
			detailLayout2.SetActive (true);
		}, UIButtonMessage.Trigger.OnClick);

		// The globe view replaces the bookshelf view by deactivating detail 2, instead of stacking
		// on top of it.
		ClickEvent.SetOnClickEvent (GO_detail2["room1detail2_globe"], delegate() { //地球儀
			GameScript.SetDetailModeArrow ();
			detailLayout2.SetActive (false);
			detailLayout3.SetActive (true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent (GO_detail3["room1detail3_coin"], delegate() { //2枚目のメダルをゲット
			OnClickDetail_SilverMedalGet();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail2["room1detail2_book4"], delegate() { //動く本
			GameScript.SetDetailModeArrow ();
			detailLayout2.SetActive (false);
			detailLayout4.SetActive (true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent (GO_detail4["room1detail4_move_book1"], delegate() { //動く本・スライド
			OnClickDetail_BookSlide ();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent (GO_detail4["room1detail4_coin_hole"], delegate() { //本棚のヒント
			OnClickDetail_MedalUse ();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail2["room1detail2_jewel_box"], delegate() { //宝石箱
			// Once the puzzle is solved, the box skips puzzle view 5 and opens its contents in
			// view 6 directly.
			if(!Globals.flags["R1_JewelBoxQuestClear"]){
				GameScript.SetDetailModeArrow (); //矢印の表示用
				detailLayout2.SetActive(false);
				detailLayout5.SetActive(true);
			}else{
				GameScript.SetDetailModeArrow (); //矢印の表示用
				detailLayout2.SetActive(false);
				detailLayout6.SetActive(true);
			}

		}, UIButtonMessage.Trigger.OnClick);

		// ChangeImagesByFlag shows answer_after only once R1_JewelBoxQuestClear is true, so this
		// path opens only after a correct answer.
		ClickEvent.SetOnClickEvent (GO_detail5["answer_after"], delegate() {//宝石箱・配置クエスト
			GameScript.SetDetailModeArrow (); //矢印の表示用
			detailLayout5.SetActive (false);
			detailLayout6.SetActive (true);
		}, UIButtonMessage.Trigger.OnClick);
			
		for (int i = 1; i <= 3; i++) {
			int i_copy = i; //これをいれないと、全てのイベントで4になってしまいます
			// Capturing i itself would share one variable across closures, and after the loop it
			// holds 4. panel[4] is past the end of the 4-element array and would throw
			// IndexOutOfRangeException.
			ClickEvent.SetOnClickEvent (GO_detail5["button"+i_copy], delegate() { //宝石箱のパネルを回す
				if(!Globals.flags["R1_JewelBoxQuestClear"]){
					R1_JewelBoxQuestClickPanel(i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}
		
		ClickEvent.SetOnClickEvent(GO_detail5["room1detail5_button_ok"], delegate() { //宝石箱の配置クエストをクリアする
			if(!Globals.flags["R1_JewelBoxQuestClear"]){
				R1_JewelBoxQuestClearJudge ();
			}
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail6["room1detail6_coin"], delegate() { //金のメダルゲット
			OnClickDetail_GoldMedalGet ();
		}, UIButtonMessage.Trigger.OnClick);  
		
		// The book on the desk view leads to detail 7, replacing detail 1.
		ClickEvent.SetOnClickEvent(GO_detail1["room1detail1_book_open"], delegate() { //貴重な本のクエスト
			GameScript.SetDetailModeArrow ();
			detailLayout1.SetActive (false);
			detailLayout7.SetActive (true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail7["room1detail7_hint1"], delegate() { //貴重な本を開く
			OnClickDetail_PageTap ();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail7["room1detail7_hint2"], delegate() { //貴重な本を閉じる
			OnClickDetail_PageTap ();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail3["room1detail3_globe"], delegate() { //地球儀
			GameScript.StartEventMode (new string[]{
				"text 宇宙にはロマンがあります♪@ sakura_warai",
			});
		}, UIButtonMessage.Trigger.OnClick);
	}
	
	/// <summary>
	/// Runs on every entry to the room. Persistent progress such as bookSlide, pageTap and the
	/// medal flags is kept; only the settings below are reset.
	/// </summary>
	public static void OnChangeRoom(){ //部屋が切り替わった時

		//一旦全ての詳細画面を隠す
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		detailLayout6.SetActive(false);
		detailLayout7.SetActive(false);
		
		// bookMove and teaMove are cosmetic toggles that go back to their first pose each visit,
		// unlike bookSlide, which is only ever set to true.
		Globals.flags["bookMove"] = false;
		Globals.flags["teaMove"] = false;

		// If the puzzle is unsolved, this zeroes the rotations so a half-entered combination is
		// discarded. If it is solved, it restores the answer 2, 4, 3 so the box keeps showing it.
		R1_JewelBoxQuestResetPanel ();
		
		
		GameScript.SetRoomRightOnlyModeArrow (); //矢印の表示用
		
		ChangeImagesByFlag ();
		
		Globals.flags["GameStarted"] = true;


		// The opening script runs only while openingEvent is false. Its trailing
		// changeimagesbyflag() comes after openingEvent is set, and ChangeImagesByFlag shows the
		// tutorial button only when openingEvent is true and tutorial is false.
		if (!Globals.flags ["openingEvent"]) {
			GameScript.StartEventMode (new string[] {
				"flag parcentageImageOff true",
				"changeimagesbyflag()",
				"voice 1",
				"textbig ドラゴンにさらわれそうなお姫様を守りに来たのに@ sakura_hajirai",
				"voice 2",
				"textbig まったくドラゴンが現れません！！@ sakura_ikari",
				"voice 3",
				"textbig どうしよ～@ sakura_hajirai",
				"voice 4",
				"textbig これじゃ、ただの不法侵入になってしまう…@ sakura_niga",
				"flag openingEvent true", //チュートリアルフラグを立てない様に、先に立てておく
				"changeimagesbyflag()",
			});
		}
	}
	
	
	
	private void Loop() {

	}


	//フラグに応じて画像を切り替える
	public static void ChangeImagesByFlag(){
		//チュートリアルボタン
		SetShown (GO["tutorial"], Globals.flags["openingEvent"] && !Globals.flags["tutorial"]);

		//ヒントコイン
		if (!Globals.coinFlags["hintCoin1Get"]) {
			// A collected coin is moved to x 1500 instead of being deactivated; an uncollected one
			// sits at its fixed spot.
			GO["hint_coin1"].transform.localPosition = new Vector3 (120f, 50f, 0f);
		} else {
			GO["hint_coin1"].transform.localPosition = new Vector3 (1500f, 0f, 0f);
		}
		if (!Globals.coinFlags["hintCoin2Get"]) {
			GO_detail6["hint_coin2"].transform.localPosition = new Vector3 (-205f, 140f, 0f);
		} else {
			GO_detail6["hint_coin2"].transform.localPosition = new Vector3 (1500f, 0f, 0f);
		}

		//メダルが全てはまったら隠し通路が開く
		bool allMedalsUsed = Globals.flags["item1Use"] && Globals.flags["item2Use"] && Globals.flags["item3Use"];
		// The two tables are mutually exclusive. For example, with item1Use and item2Use true but
		// item3Use false, allMedalsUsed is false, so table1 stays visible and the wall hole stays
		// hidden.
		SetShown (GO["room1_table1"], !allMedalsUsed);
		SetShown (GO["room1_table2"], allMedalsUsed);
		SetShown (GO["room1_wall_hole"], allMedalsUsed);

		//キャンドルの火
		bool candleLit = Globals.flags["item4Use_Candle"];
		// Expects children room1_candle_fire1 to room1_candle_fire3 to exist.
		for (int i = 1; i <= 3; i++) {
			SetShown (GO["room1_candle_fire" + i], candleLit);
		}

		//動く本
		bool bookSlide = Globals.flags["bookSlide"];
		// bookSlide is only ever set to true, so once the book slides, move_book2 and the coin
		// hole stay shown for good.
		SetShown (GO["room1_move_book1"], !bookSlide);
		SetShown (GO["room1_move_book2"], bookSlide);
		SetShown (GO["room1_coin_hole"], bookSlide);

		//はめたメダル
		SetShown (GO["room1_coin_bronze"], Globals.flags["item1Use"]);
		SetShown (GO["room1_coin_silver"], Globals.flags["item2Use"]);
		SetShown (GO["room1_coin_gold"], Globals.flags["item3Use"]);

		//机の詳細
		for (int i = 1; i <= 3; i++) {
			SetShown (GO_detail1["room1detail1_candle_fire" + i], candleLit);
		}
		bool bookMove = Globals.flags["bookMove"];
		SetShown (GO_detail1["room1detail1_book1"], !bookMove);
		SetShown (GO_detail1["room1detail1_book2"], bookMove);
		bool teaMove = Globals.flags["teaMove"];
		SetShown (GO_detail1["room1detail1_tea1"], !teaMove);
		SetShown (GO_detail1["room1detail1_tea2"], teaMove);

		//本棚の詳細
		SetShown (GO_detail2["room1detail2_move_book1"], !bookSlide);
		SetShown (GO_detail2["room1detail2_move_book2"], bookSlide);
		SetShown (GO_detail4["room1detail4_move_book1"], !bookSlide);
		SetShown (GO_detail4["room1detail4_move_book2"], bookSlide);
		SetShown (GO_detail2["room1detail2_coin_hole"], bookSlide);
		SetShown (GO_detail4["room1detail4_coin_hole"], bookSlide);

		bool item1Use = Globals.flags["item1Use"];
		SetShown (GO_detail2["room1detail2_coin_bronze"], item1Use);
		SetShown (GO_detail4["room1detail4_coin_bronze"], item1Use);
		bool item2Use = Globals.flags["item2Use"];
		SetShown (GO_detail2["room1detail2_coin_silver"], item2Use);
		SetShown (GO_detail4["room1detail4_coin_silver"], item2Use);
		bool item3Use = Globals.flags["item3Use"];
		SetShown (GO_detail2["room1detail2_coin_gold"], item3Use);
		SetShown (GO_detail4["room1detail4_coin_gold"], item3Use);

		//地球儀の銀のメダル
		bool item2Get = Globals.flags["item2Get"];
		// Taking the silver medal hides it in both the bookshelf view and the globe view.
		SetShown (GO_detail2["room1detail2_coin"], !item2Get);
		SetShown (GO_detail3["room1detail3_coin"], !item2Get);

		//宝石箱
		SetShown (GO_detail5["answer_after"], Globals.flags["R1_JewelBoxQuestClear"]);
		// The gold medal in the box contents disappears once item3Get is set.
		SetShown (GO_detail6["room1detail6_coin"], !Globals.flags["item3Get"]);

		//貴重な本
		bool pageTap = Globals.flags["pageTap"];
		SetShown (GO_detail7["room1detail7_hint1"], !pageTap);
		SetShown (GO_detail7["room1detail7_hint2"], pageTap);
	}

	//表示・非表示を切り替える
	private static void SetShown(GameObject target, bool shown){
		// Visibility goes through GameScript's move in and move out helpers rather than SetActive.
		// Each redraw calls this for every object, whether its flag changed or not.
		if (shown) {
			GameScript.ObjectMoveIn (target);
		} else {
			GameScript.ObjectMoveOut (target);
		}
	}

	public static void HintCoin1Get(){ //ヒントコイン1を入手
		HintCoinGet (1);
	}

	public static void HintCoin2Get(){ //ヒントコイン2を入手
		HintCoinGet (2);
	}

	/// <summary>
	/// Builds the key from the number, so 1 gives "hintCoin1Get". The redraw then moves the coin to
	/// x 1500, and the number is sent as the analytics label.
	/// </summary>
	private static void HintCoinGet(int number){
		Globals.coinFlags["hintCoin" + number + "Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ShowItemGet ("item_get_100");
		Sound.PlaySE ("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode (new string[] {
			"textonly ヒントコインを入手しました@",
		});
		ChangeImagesByFlag ();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "coin", number.ToString ());
	}

	//入手したアイテムを表示する
	private static void ShowItemGet(string spriteName){
		// The sprite name picks the picture: item_get_100 for a hint coin, and item_get_2 or
		// item_get_3 for the medals.
		ImageUtils.ChangeSprite (Control.subLayouts["ItemGet"].transform.Find ("item"), spriteName);
		Control.subLayouts["ItemGet"].SetActive (true);
	}

	/// <summary>
	/// Setting tutorial hides the tutorial button on the redraw. parcentageImageOff, which the
	/// opening script set to true, is cleared before ParcentageImage is called.
	/// </summary>
	public static void OnClick_Tutorial(){ //チュートリアル
		Globals.flags["tutorial"] = true;
		Globals.flags["parcentageImageOff"] = false;
		GameScript.ParcentageImage ();
		ChangeImagesByFlag ();
	}

	public static void OnClickDetail_BookMove(){ //本を動かす
		// Toggles rather than sets, so a second tap puts the books back.
		Globals.flags["bookMove"] = !Globals.flags["bookMove"];
		ChangeImagesByFlag ();
	}

	public static void OnClickDetail_TeaMove(){ //ティーカップを動かす
		Globals.flags["teaMove"] = !Globals.flags["teaMove"];
		ChangeImagesByFlag ();
	}

	public static void OnClickDetail_PageTap(){ //貴重な本のページをめくる
		Globals.flags["pageTap"] = !Globals.flags["pageTap"];
		ChangeImagesByFlag ();
		Sound.PlaySE ("Sound/book", 1, 1f);
	}

	public static void OnClickDetail_SilverMedalGet(){ //銀のメダルを入手
		MedalGet (2, "text 銀のメダルですね♪@ sakura_warai");
	}

	public static void OnClickDetail_GoldMedalGet(){ //金のメダルを入手
		MedalGet (3, "text このメダルは何でしょう？@ sakura_odoroki");
	}

	/// <summary>
	/// While the itemAll flag is true, nothing changes and only the full-inventory message plays.
	/// Otherwise the item is added and "item" + n + "Get" is set; n = 2 gives item2Get, which hides
	/// the silver medal.
	/// </summary>
	private static void MedalGet(int item, string message){
		if (!Globals.flags["itemAll"]) {
			GameScript.GetItem (item);
			Globals.flags["item" + item + "Get"] = true;
			ChangeImagesByFlag ();
			ShowItemGet ("item_get_" + item);
			Sound.PlaySE ("Sound/item_get", 1, 1f);
			GameScript.StartEventMode (new string[] {
				message,
				"changeimagesbyflag()",
			});
			// Each medal picked up adds GameScript.parcent2 to the progress count before the gauge
			// is redrawn.
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage ();
		} else {
			GameScript.StartEventMode (new string[] {
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});
		}
	}

	public static void OnClickDetail_BookSlide(){ //本をスライドさせる
		Globals.flags["bookSlide"] = true;
		ChangeImagesByFlag ();
		Sound.PlaySE ("Sound/movement", 1, 1f);
	}

	public static void OnClickDetail_MedalUse(){ //窪みにメダルをはめる
		// Only a selected item from 1 to 3 fits. Selecting 2, for example, removes it from the
		// inventory and sets item2Use, which shows the silver medal in the hole.
		int item = Globals.selectedItem;
		if (item >= 1 && item <= 3) {
			GameScript.LostItem (item);
			Globals.flags["item" + item + "Use"] = true;
			Globals.count["coin"]++;
			ChangeImagesByFlag ();
			// count coin goes up once per placement. At 1 or 2 a plain message plays; the third
			// placement takes the else branch. ChangeImagesByFlag opens the wall hole only when
			// item1Use, item2Use and item3Use are all true.
			if (Globals.count["coin"] <= 2) {
				Sound.PlaySE ("Sound/mono_in", 1, 1f);
				GameScript.StartEventMode (new string[] {
					"text 大きさピッタリです♪@ sakura_warai",
				});
			} else { //全てのメダルがはまった
				Sound.PlaySE ("Sound/stone_door", 1, 1f);
				GameScript.StartEventMode (new string[] {
					"text おお～、何が起きたんですか!?@ sakura_odoroki",
				});
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "2");
			}
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage ();
		} else if (!Globals.flags["item1Use"] && !Globals.flags["item2Use"] && !Globals.flags["item3Use"]) {
			GameScript.StartEventMode (new string[] {
				"text ムムっ！この窪みは何でしょうか？@ sakura_ikari",
			});
		}
	}

	/// <summary>
	/// Sets area 2, room 4 before the texture, layout and redraw calls, then blacks out the screen.
	/// </summary>
	public static void OnClick_MoveRoom4(){ //隠し部屋へ移動
		Globals.nowArea = 2;
		Globals.nowRoom = 4;
		GameScript.ChangeTexture ();
		GameScript.SetActiveRoomLayout ();
		ChangeImagesByFlag ();
		GameScript.BlackOut ();
	}

	public static void OnClickDetail_StoneUse_Candle(){ //キャンドルに火を着ける
		// The early return stops an already lit candle from using the stone again.
		if (Globals.flags["item4Use_Candle"]) {
			return;
		}
		if (Globals.selectedItem == 4) {
			// count stone is a shared use counter. Item 4 is removed from the inventory only when
			// this increment makes it exactly 5, so earlier uses keep the stone.
			Globals.count["stone"]++;
			if (Globals.count["stone"] == 5) {
				GameScript.LostItem (4);
			}
			Globals.flags["item4Use_Candle"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/raitar", 1, 1f);
			GameScript.StartEventMode (new string[] {
				"text えいっ♪@ sakura_warai",
			});
		} else {
			GameScript.StartEventMode (new string[] {
				"text 火が着いていないみたいですね@ sakura_komari",
			});
		}
	}

	/// <summary>
	/// Each panel holds a rotation from 0 to 4, and the solution is 2, 4, 3.
	/// </summary>
	public static void R1_JewelBoxQuestResetPanel(){ //宝石箱のパネルを初期化
		if (!Globals.flags["R1_JewelBoxQuestClear"]) {
			panel[1] = 0;
			panel[2] = 0;
			panel[3] = 0;
		} else {
			panel[1] = 2;
			panel[2] = 4;
			panel[3] = 3;
		}
		R1_JewelBoxQuestSetPanelImage ();
	}

	public static void R1_JewelBoxQuestClickPanel(int panelNumber){ //宝石箱のパネルを回す
		if (!Globals.flags["R1_JewelBoxQuestClear"]) {
			// Rotation steps 0, 1, 2, 3, 4 and then wraps: at 4, a click gives 5, which resets to
			// 0.
			panel[panelNumber]++;
			if (panel[panelNumber] > 4) {
				panel[panelNumber] = 0;
			}
			R1_JewelBoxQuestSetPanelImage ();
			Sound.PlaySE ("Sound/put_hi", 1, 1f);
		}
	}

	public static void R1_JewelBoxQuestSetPanelImage(){ //パネルの向きに合わせて画像を変える
		for (int i = 1; i <= 3; i++) {
			// The sprite name joins the panel number and its rotation, so panel 2 at rotation 4
			// gives "room1detail5_jewel24".
			ImageUtils.ChangeSprite (GO_detail5["jewel" + i], "room1detail5_jewel" + i + panel[i]);
		}
	}

	public static void R1_JewelBoxQuestClearJudge(){ //宝石箱の配置クエストの正解判定
		// A wrong answer resets all three panels to 0 instead of keeping the attempt.
		if (panel[1] == 2 && panel[2] == 4 && panel[3] == 3) {
			Globals.flags["R1_JewelBoxQuestClear"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/key_open", 1, 1f);
			GameScript.StartEventMode (new string[] {
				"text こんなの簡単です♪@ sakura_warai",
			});
			// Solving the box adds the same parcent2 step to progress as each medal does.
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage ();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "1");
		} else {
			R1_JewelBoxQuestResetPanel ();
		}
	}


	//static参照するための変数設定
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;
	public static GameObject detailLayout7;

	/// <summary>
	/// Initialize replaces these empty dictionaries with the looked-up children.
	/// </summary>
	public static Dictionary<string,GameObject> GO = new Dictionary<string, GameObject>(); //ゲームオブジェクトを取得
	public static Dictionary<string,GameObject> GO_detail1 = new Dictionary<string, GameObject>(); //ゲームオブジェクトを取得
	public static Dictionary<string,GameObject> GO_detail2 = new Dictionary<string, GameObject>(); //ゲームオブジェクトを取得
	public static Dictionary<string,GameObject> GO_detail3 = new Dictionary<string, GameObject>(); //ゲームオブジェクトを取得
	public static Dictionary<string,GameObject> GO_detail4 = new Dictionary<string, GameObject>(); //ゲームオブジェクトを取得
	public static Dictionary<string,GameObject> GO_detail5 = new Dictionary<string, GameObject>(); //ゲームオブジェクトを取得
	public static Dictionary<string,GameObject> GO_detail6 = new Dictionary<string, GameObject>(); //ゲームオブジェクトを取得
	public static Dictionary<string,GameObject> GO_detail7 = new Dictionary<string, GameObject>(); //ゲームオブジェクトを取得

	/// <summary>
	/// Length 4, so indices 1 to 3 match the panel numbers used by the buttons and sprite names;
	/// index 0 is not used.
	/// </summary>
	public static int[] panel = new int[4]; //宝石箱1のパネルの向き記憶用
}
