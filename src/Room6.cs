/*
 * Runs the sixth room as static state shared with the event scripts. Initialize must run first: it
 * resolves the room layout and three detail sublayouts, and binds every click handler.
 * OnChangeRoom runs on each entry. It hides the details, plays the intro story once, resets the
 * button puzzle and redraws. Progress lives only in Globals.flags. ChangeImagesByFlag maps those
 * flags to which objects are moved in or out, so every handler that changes a flag calls it
 * afterwards. The endgame chain runs: necklace on the altar, tap the altar, take the bone, use
 * item 22 on the dragon, press the six buttons in order, then click the freed dragon.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room6 : MonoBehaviour {
	//========================================================
	// Unityに使われるクラスメンバ変数
	//========================================================

	public static Dictionary<string,GameObject> GO = new Dictionary<string, GameObject>();//ゲームオブジェクト配列
	public static Dictionary<string,GameObject> GO_detail1 = new Dictionary<string, GameObject>();//詳細画面1のゲームオブジェクト配列
	public static Dictionary<string,GameObject> GO_detail2 = new Dictionary<string, GameObject>();//詳細画面2のゲームオブジェクト配列
	public static Dictionary<string,GameObject> GO_detail3 = new Dictionary<string, GameObject>();//詳細画面3のゲームオブジェクト配列

	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;

	/// <summary>
	/// Counts presses in the current button attempt. It stays within 0..6 because
	/// R6_ButtonQuestClickCard stops incrementing at 6.
	/// </summary>
	public static int count_button = 0;
	/// <summary>
	/// Only indices 1..6 are used, with order[k] holding the k-th press; index 0 stays 0.
	/// </summary>
	public static int[] order = new int[7];

	void Loop () {
		
	}

	//========================================================
	// サブルーチン
	//========================================================
	public static void Initialize(){
		// These fields stay null until Initialize runs, so OnChangeRoom and the altar/crest
		// handlers depend on it having run.
		detailLayout1 = Control.subLayouts["Room6Detail1"];
		detailLayout2 = Control.subLayouts["Room6Detail2"];
		detailLayout3 = Control.subLayouts["Room6Detail3"];

		// Each call replaces the empty starting dictionary. Handlers look children up by keys such
		// as "room6_dragon1", and a missing key throws when looked up.
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room6"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		
		ClickEvent.SetOnClickEvent(GO["room6_dragon1"], () => {
			OnClick_HornUse();
		});
		ClickEvent.SetOnClickEvent(GO["room6_dragon2"], () => {
			OnClick_Escape();
		});

		// All three altar images open detail screen 1. The lambda never reads i, so no
		// per-iteration copy is needed here.
		for(int i=1;i<=3;i++){
			ClickEvent.SetOnClickEvent(GO["room6_altar" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive(true);
			});
		}

		ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_necklace1"], () => {
			OnClickDetail_NecklaceUse_Altar();
		});
		ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_magic2"], () => {
			OnClickDetail_AltarTap();
		});
		ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_head"], () => {
			OnClickDetail_BoneGet();
		});

		ClickEvent.SetOnClickEvent(GO["room6_crest"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive(true);
		});

		//button
		if(Globals.flags["R6_ButtonQuestClear"] == false){
			for(int i=1 ; i<=6 ; i++){
				// A C# for loop shares one variable across iterations, so without this copy every
				// handler would see i after the loop ends (7).
				int i_copy = i;
				ClickEvent.SetOnClickEvent(GO_detail2["button" + i], () => {
					R6_ButtonQuestClickCard(i_copy);
				});
			}
		}
		
		ClickEvent.SetOnClickEvent(GO_detail2["room6detail2_wall_text"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive(false);
			detailLayout3.SetActive(true);
		});
		// The hint only shows before item 22 is used on the dragon; afterwards the click does
		// nothing.
		ClickEvent.SetOnClickEvent(GO_detail2["room6detail2_crest"], () => {
			if(Globals.flags["item22Use"]) return;
			GameScript.StartEventMode(new string[]{
				"text 微かな魔力を感じます@ sakura_ikari"
			});
		});
    }
    //このシーンに移動したら呼ばれる
	public static void OnChangeRoom(){
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);

		// The script sets storyEvent3 itself, so the intro plays on the first entry only and then
		// redraws the room.
		if(Globals.flags["storyEvent3"] == false){
			GameScript.StartEventMode(new string[]{
				"voice 14",
				"textbig ドラゴ～ン！@ sakura_warai",
				"voice 15",
				"textbig 理由はよくわからないけど、会いたかった！@ sakura_hajirai",
				"voice 16",
				"textbig でも…@ sakura_komari",
				"voice 17",
				"textbig 何であなたは石になってるの？？@ sakura_komari",
				"voice 18",
				"textbig …\u3000…\u3000…@ sakura_komari",
				"voice 19",
				"textbig あなたも困ってるみたいだし、@ sakura_ikari",
				"voice 20",
				"textbig 私が助けてあげる！@ sakura_ikari",
				"flag storyEvent3 true",
				"changeimagesbyflag()"
			});
		}

		// Any partial button sequence is discarded each time the room is entered.
		R6_ButtonQuestResetOrder();

		GameScript.SetRoomBackOnlyModeArrow();
		ChangeImagesByFlag();
	}

	/// <summary>
	/// Three altar states are chosen in order. State 1: item19Use_Altar is false. State 2: the
	/// necklace is placed but altarTap is false. State 3: the altar has been tapped. In state 3 the
	/// bone shows only until item20Get is set. The dragon pair switches on R6_ButtonQuestClear, and
	/// the magic and button sets switch on item22Use.
	/// </summary>
	public static void ChangeImagesByFlag(){
		if(Globals.flags["R6_ButtonQuestClear"] == false){
			GameScript.ObjectMoveIn(GO["room6_dragon1"]);
			GameScript.ObjectMoveOut(GO["room6_dragon2"]);
		}
		else{
			GameScript.ObjectMoveOut(GO["room6_dragon1"]);
			GameScript.ObjectMoveIn(GO["room6_dragon2"]);
		}

		if(Globals.flags["item19Use_Altar"] == false){
			GameScript.ObjectMoveIn(GO["room6_altar1"]);
			GameScript.ObjectMoveOut(GO["room6_altar2"]);
			GameScript.ObjectMoveOut(GO["room6_altar3"]);
		}
		else if(Globals.flags["altarTap"] == false){
			GameScript.ObjectMoveOut(GO["room6_altar1"]);
			GameScript.ObjectMoveIn(GO["room6_altar2"]);
			GameScript.ObjectMoveOut(GO["room6_altar3"]);
		}
		else{
			GameScript.ObjectMoveOut(GO["room6_altar1"]);
			GameScript.ObjectMoveOut(GO["room6_altar2"]);
			GameScript.ObjectMoveIn(GO["room6_altar3"]);
		}

		// The six button images in the main view appear only after item 22 has been used on the
		// dragon. The same switch is applied to detail screen 2 further down.
		if(Globals.flags["item22Use"] == false){
			GameScript.ObjectMoveIn(GO["room6_magic1"]);
			GameScript.ObjectMoveOut(GO["room6_magic2"]);
			GameScript.ObjectMoveOut(GO["room6_button1"]);
			GameScript.ObjectMoveOut(GO["room6_button2"]);
			GameScript.ObjectMoveOut(GO["room6_button3"]);
			GameScript.ObjectMoveOut(GO["room6_button4"]);
			GameScript.ObjectMoveOut(GO["room6_button5"]);
			GameScript.ObjectMoveOut(GO["room6_button6"]);
		}
		else{
			GameScript.ObjectMoveOut(GO["room6_magic1"]);
			GameScript.ObjectMoveIn(GO["room6_magic2"]);
			GameScript.ObjectMoveIn(GO["room6_button1"]);
			GameScript.ObjectMoveIn(GO["room6_button2"]);
			GameScript.ObjectMoveIn(GO["room6_button3"]);
			GameScript.ObjectMoveIn(GO["room6_button4"]);
			GameScript.ObjectMoveIn(GO["room6_button5"]);
			GameScript.ObjectMoveIn(GO["room6_button6"]);
		}





		if(Globals.flags["item19Use_Altar"] == false){
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_magic1"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_magic2"]);
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_necklace1"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_necklace2"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_hole"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_head"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_bone"]);
		}
		else if(Globals.flags["altarTap"] == false){
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_magic1"]);
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_magic2"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_necklace1"]);
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_necklace2"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_hole"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_head"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_bone"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_magic1"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_magic2"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_necklace1"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_necklace2"]);
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_hole"]);
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_head"]);
			if(Globals.flags["item20Get"] == false){
				GameScript.ObjectMoveIn(GO_detail1["room6detail1_bone"]);
			}
			else{
				GameScript.ObjectMoveOut(GO_detail1["room6detail1_bone"]);
			}
		}
		
		if(Globals.flags["item22Use"] == false){
			GameScript.ObjectMoveIn(GO_detail2["room6detail2_magic1"]);
			GameScript.ObjectMoveOut(GO_detail2["room6detail2_magic2"]);
			GameScript.ObjectMoveOut(GO_detail2["button1"]);
			GameScript.ObjectMoveOut(GO_detail2["button2"]);
			GameScript.ObjectMoveOut(GO_detail2["button3"]);
			GameScript.ObjectMoveOut(GO_detail2["button4"]);
			GameScript.ObjectMoveOut(GO_detail2["button5"]);
			GameScript.ObjectMoveOut(GO_detail2["button6"]);
		}
		else{
			GameScript.ObjectMoveOut(GO_detail2["room6detail2_magic1"]);
			GameScript.ObjectMoveIn(GO_detail2["room6detail2_magic2"]);
			GameScript.ObjectMoveIn(GO_detail2["button1"]);
			GameScript.ObjectMoveIn(GO_detail2["button2"]);
			GameScript.ObjectMoveIn(GO_detail2["button3"]);
			GameScript.ObjectMoveIn(GO_detail2["button4"]);
			GameScript.ObjectMoveIn(GO_detail2["button5"]);
			GameScript.ObjectMoveIn(GO_detail2["button6"]);
		}
	}

	//ヒントコイン9を取る
	public static void HintCoin9Get(){
		// Sets the coin flag and adds one to the hint coin count before showing the pickup window
		// and message.
		Globals.coinFlags["hintCoin9Get"] = true;
		Globals.coinCount["hintCoin"] ++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin");
	    GameScript.StartEventMode(new string[]{
	       	"textonly ヒントコインを入手しました@"
		});
		ChangeImagesByFlag();

		//Analytics：ヒントコイン入手検知
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "9");
	}

	/// <summary>
	/// The necklace is accepted only when item 19 is the selected item. It is then removed, the
	/// altar moves to state 2, and parcent2 is added to the progress percentage. Any other
	/// selection only shows a hint line.
	/// </summary>
	public static void OnClickDetail_NecklaceUse_Altar(){
		//ネックレス使用実行
		if(Globals.selectedItem == 19){
			GameScript.LostItem(19);
			Globals.flags["item19Use_Altar"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/mono_in");
			GameScript.StartEventMode(new string[]{
				"text これ以外ありませんね！@ sakura_ikari"
			});
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
		}
		else{
			GameScript.StartEventMode(new string[]{
				"text この穴、何だろう…@ sakura_komari"
			});
		}
	}

	/// <summary>
	/// This method has no guard of its own. It is bound to room6detail1_magic2, which
	/// ChangeImagesByFlag moves in only in altar state 2.
	/// </summary>
	public static void OnClickDetail_AltarTap(){
		Globals.flags["altarTap"] = true;
		ChangeImagesByFlag();
	}

	/// <summary>
	/// The bone can be taken once, and only while itemAll is false. Taking it grants item 20, sets
	/// item20Get and adds parcent2. After that the click only plays dialogue.
	/// </summary>
	public static void OnClickDetail_BoneGet(){
		if(Globals.flags["item20Get"] == false){
			if(Globals.flags["itemAll"] == false){
				GameScript.GetItem(20);
				Globals.flags["item20Get"] = true;
				ChangeImagesByFlag();
				ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_20");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get");

				GameScript.StartEventMode(new string[]{
					"text ドラゴンの角です@ sakura_odoroki",
					"changeimagesbyflag()"
				});

				Globals.count["parcentage"] += GameScript.parcent2;
				GameScript.ParcentageImage();
			}
			else{
				GameScript.StartEventMode(new string[]{
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
				});
			}
		}
		else{
			GameScript.StartEventMode(new string[]{
				"text 何百年前のドラゴンでしょうか…@ sakura_naki",
				"text あなたと戦いたかったです@ sakura_hajirai"
			});
		}
	}

	//小部屋１　ドラゴンクリック角使用
	public static void OnClick_HornUse(){
		//角使用実行
		if(Globals.selectedItem == 22){
			GameScript.LostItem(22);
			Globals.flags["item22Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/flash");
			GameScript.StartEventMode(new string[]{
				"text これは!?@ sakura_odoroki"
			});
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
		}
		else{
			GameScript.StartEventMode(new string[]{
				"text あなたは何で石になっているの？@ sakura_naki"
			});
		}
	}

	//脱出
	public static void OnClick_Escape(){
		// The script sets endingEvent and triggers gameclear when it runs.
		GameScript.StartEventMode(new string[]{
			"text ゴゴゴ（助かったぞ）@ dragon",
			"text ゴゴゴ（お礼に願いを何でも叶えてやろう）@ dragon",
			"voice 21",
			"textbig 本当ですか？？@ sakura_odoroki",
			"voice 22",
			"textbig なら、この城から私を何事もなかったように脱出させて下さい！！@ sakura_ikari",
			"text ゴゴゴ（そんなつまらぬ願いでよいのか？？）@ dragon",
			"voice 23",
			"textbig はい@ sakura_warai",
			"text ゴゴゴ（乗れ、外に連れて行こう。部屋は直しておく）@ dragon",
			"voice 24",
			"textbig ありがとう@ sakura_hohoemi",
			"textonly そしてドラゴンは部屋を直し@",
			"textonly 何事も無かったように自分を石化させました@",
			"textonly 魔法少女サクラとドラゴンが再び出会うのは@",
			"textonly もう少し先の物語です…@",
			"flag endingEvent true",
			"gameclear"
		});
		// The flag is read right after StartEventMode returns. Progress is added only if the
		// script's flag command has not yet set endingEvent by then.
		if(Globals.flags["endingEvent"] == false){
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
		}
	}

	/// <summary>
	/// Clears the attempt by setting count_button to 0 and order[1..6] to 0. Once the quest is
	/// cleared this does nothing, so the solved sequence stays in order.
	/// </summary>
	public static void R6_ButtonQuestResetOrder(){
		if(Globals.flags["R6_ButtonQuestClear"] == false){
			for(int j=1 ; j<=6 ; j++){
				count_button = 0;
				order[j] = 0;
			}
		}
	}

	//cardが押された時の処理
	public static void R6_ButtonQuestClickCard(int buttonNumber){
		if(Globals.flags["R6_ButtonQuestClear"] == false){
			for(int i=1 ; i<=6 ; i++){
				if(buttonNumber == i){
					if(count_button <= 5){
						count_button++;
						order[count_button] = buttonNumber;
					}

					Sound.PlaySE("Sound/put_hi");
				}
			}
			R6_ButtonQuestClearJudge();
		}
	}

	/// <summary>
	/// Checks only the newest press against the sequence 6,4,5,2,3,1, and any mismatch wipes the
	/// whole attempt, including that press. Example: pressing 6 gives order[1]=6, which is kept.
	/// Pressing 3 next gives order[2]=3, not 4, so everything resets. A following press of 6 then
	/// starts a fresh attempt at step 1.
	/// </summary>
	public static void R6_ButtonQuestClearJudge(){
		if(count_button == 1){
			if(order[1] != 6){
				R6_ButtonQuestResetOrder();
			}
		}
		else if(count_button == 2){
			if(order[2] != 4){
				R6_ButtonQuestResetOrder();
			}
		}
		else if(count_button == 3){
			if(order[3] != 5){
				R6_ButtonQuestResetOrder();
			}
		}
		else if(count_button == 4){
			if(order[4] != 2){
				R6_ButtonQuestResetOrder();
			}
		}
		else if(count_button == 5){
			if(order[5] != 3){
				R6_ButtonQuestResetOrder();
			}
		}
		else if(count_button == 6){
			if(order[6] != 1){
				R6_ButtonQuestResetOrder();
			}
		}

		// All six slots match only after six correct presses in a row. This sets
		// R6_ButtonQuestClear, which swaps the dragon images and makes the escape click available.
		// From then on ClickCard ignores presses.
		if(order[1] == 6 && order[2] == 4 && order[3] == 5 && order[4] == 2 && order[5] == 3 && order[6] == 1){
			Globals.flags["R6_ButtonQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/dragon");
			GameScript.StartEventMode(new string[]{"text ！！！！！！！！！！@ sakura_ikari"});
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();

			//Analytics：１２クリック検知
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "12");
		}
	}
}
