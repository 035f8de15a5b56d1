/*
 * Runs one room of an escape-style scene. Initialize takes the room layout and six detail
 * sub-layouts from Control.subLayouts, caches their children by name in static dictionaries, and
 * binds click handlers. A click either opens a detail layout or calls a handler that checks the
 * selected item or the full-inventory flag, updates Globals flags and counters, and then calls
 * ChangeImagesByFlag, which moves each flag-dependent object in or out to match the flags.
 * OnChangeRoom runs on entry: it closes the detail views, plays a one-time story script and resets
 * the two number-dial puzzles. Initialize must run before any other method, because they all read
 * the cached layouts and dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room5 : MonoBehaviour
{
	/// <summary>
	/// Detail views opened over the room. Initialize sets them from Control.subLayouts, and the
	/// click handlers and OnChangeRoom switch them on and off with SetActive.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;
	
	/// <summary>
	/// Maps each child name to its object under the room layout (GO) and under each detail layout.
	/// Initialize replaces these initial empty dictionaries, so a lookup of a name that is absent
	/// throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject>();
	
	/// <summary>
	/// Current digits of the wood-box dials. Only indices 1 to 3 are used, so the dial number from
	/// the click loop indexes the array directly; index 0 stays unused.
	/// </summary>
	public static int[] panel = new int[4];
	/// <summary>
	/// Current digits of the door dials, with indices 1 to 4 used in the same way.
	/// </summary>
	public static int[] panel2 = new int[5];
	
	/// <summary>
	/// Handlers capture only names and static state, so each one reads the flags as they stand when
	/// the click happens, not as they stood here.
	/// </summary>
	public static void Initialize()
	{
		//サブレイアウトセット
		detailLayout1 = Control.subLayouts["Room5Detail1"];
		detailLayout2 = Control.subLayouts["Room5Detail2"];
		detailLayout3 = Control.subLayouts["Room5Detail3"];
		detailLayout4 = Control.subLayouts["Room5Detail4"];
		detailLayout5 = Control.subLayouts["Room5Detail5"];
		detailLayout6 = Control.subLayouts["Room5Detail6"];
		
		//ヒエラルキー上の各オブジェクトのセット（変数に入れるとき名前辞書型）
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room5"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);

		//GOオブジェクトのイベントセット
		ClickEvent.SetOnClickEvent(GO["hint_coin8"], () =>
		                           {
			// Which callback runs is decided inside HintPop.UPCoin from HintPop.coinGet; this
			// class only supplies the two outcomes.
			HintPop.UPCoin(
				HintPop.coinGet,
				() => HintCoin8Get(),//コインがあって押したら
				() => Control.subLayouts["TitlePop"].SetActive(true)//コインが無くて押したら
			);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["room5_door1"], () =>
		                           {
			OnClick_NecklaceUse_Door();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["room5_door3"], () =>
		                           {
			OnClick_MoveRoom6();
		}, UIButtonMessage.Trigger.OnClick);
		
		// The weapon and the table both open detail view 1. Further views (2 and 3) are reached
		// only from inside it.
		ClickEvent.SetOnClickEvent(GO["room5_weapon1"], () =>
		                           {
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["room5_table"], () =>
		                           {
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_score"], () =>
		                           {
			OnClickDetail_ScoreGet();
		}, UIButtonMessage.Trigger.OnClick);

		// Moving between detail views hides the current one before showing the next, so only one
		// detail view is active at a time. SetDetailModeArrow is called before each opening.
		ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_table"], () =>
		                           {
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(false);
			detailLayout2.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail2["room5detail2_short_sword1"], () =>
		                           {
			OnClickDetail_ShortSwordTap();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail2["room5detail2_short_sword2"], () =>
		                           {
			OnClickDetail_ShortSwordGet();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_wall_weapon"], () =>
		                           {
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(false);
			detailLayout3.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail3["room5detail3_necklace1"], () =>
		                           {
			OnClickDetail_HolyWaterUse();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail3["room5detail3_necklace2"], () =>
		                           {
			OnClickDetail_NecklaceGet();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["room5_wood_box1"], () =>
		                           {
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail4["room5detail4_panel1"], () =>
		                           {
			OnClickDetail_RedDyeUse_WoodBox();
		}, UIButtonMessage.Trigger.OnClick);

		// i_copy gives each lambda its own value. Capturing i directly would leave all three
		// handlers seeing the loop's final value 4, and panel[4] is outside the 4-element array.
		for(int i=1; i<=3; i++){
			int i_copy=i;
			ClickEvent.SetOnClickEvent(GO_detail4["number"+i_copy], () =>
			                           {
				// The clear flag is checked here and again inside R5_WoodBoxQuestClickPanel, so
				// dials stop changing once the box is solved.
				if(!Globals.flags["R5_WoodBoxQuestClear"]){
					R5_WoodBoxQuestClickPanel(i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}
		
		ClickEvent.SetOnClickEvent(GO_detail4["room5detail4_button_ok"], () =>
		                           {
			if(!Globals.flags["R5_WoodBoxQuestClear"]){
				R5_WoodBoxQuestClearJudge();
			}
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["room5_wood_box2"], () =>
		                           {
			GameScript.SetDetailModeArrow();
			detailLayout5.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		// answer_after in view 4 is shown only after the box puzzle is cleared. It replaces view 4
		// with view 5, the same view the open box in the main room leads to.
		ClickEvent.SetOnClickEvent(GO_detail4["answer_after"], () =>
		                           {
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(false);
			detailLayout5.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO_detail5["room5detail5_crystal"], () =>
		                           {
			OnClickDetail_CrystalGet();
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["room5_door2"], () =>
		                           {
			GameScript.SetDetailModeArrow();
			detailLayout6.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		// Same per-iteration copy as above. Here the loop ends at 5, which would be outside
		// panel2's five slots.
		for(int i=1; i<=4; i++){
			int i_copy=i;
			ClickEvent.SetOnClickEvent(GO_detail6["number"+i_copy], () =>
			                           {
				if(!Globals.flags["R5_DoorQuestClear"]){
					R5_DoorQuestClickPanel(i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}
		
		ClickEvent.SetOnClickEvent(GO_detail6["room5detail6_button_ok"], () =>
		                           {
			if(!Globals.flags["R5_DoorQuestClear"]){
				R5_DoorQuestClearJudge();
			}
		}, UIButtonMessage.Trigger.OnClick);
	}
	
	/// <summary>
	/// Brings the room to a consistent state on entry. Detail views are closed first, so a view
	/// left open on an earlier visit does not reappear.
	/// </summary>
	public static void OnChangeRoom()
	{
		//まず全詳細モード解除
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		detailLayout6.SetActive(false);
		
		// The script sets storyEvent2 itself through its "flag storyEvent2 true" line, so this
		// event plays only on the first entry. Its last command refreshes the images again once
		// the script finishes.
		if (!Globals.flags["storyEvent2"]) {
			GameScript.StartEventMode(new string[]{
				"voice 8",
				"textbig 立派なお部屋を見てると@ sakura_hohoemi",
				"voice 9",
				"textbig 『何か悪い事をしてるでしょ！！』って思うのは何故でしょう？@ sakura_niga",
				"voice 10",
				"textbig ひょっとして、まだ見ぬドラゴンは良いドラゴンなのかも？@ sakura_odoroki",
				"voice 11",
				"textbig そうすると、私は誰と戦えばいいの？？@ sakura_komari",
				"voice 12",
				"textbig …\u3000…\u3000…@ sakura_komari",
				"voice 13",
				"textbig 答えは1つ、何事も無かった事にして脱出する！！@ sakura_ikari",
				"flag storyEvent2 true",
				"changeimagesbyflag()"
			});
		}
		
		// Unsolved dials go back to zero on every entry; solved ones show their answer.
		R5_WoodBoxQuestResetPanel();
		R5_DoorQuestResetPanel();
		
		//詳細背景この部屋だけー
		GameScript.SetRoomBackOnlyModeArrow();
		ChangeImagesByFlag();
	}
	
	void Loop()
	{
	}
	
	
	/// <summary>
	/// Derives every flag-dependent visual from the flags alone, so it can run any number of times.
	/// Each handler calls it right after changing a flag. Chained flags give up to three stages per
	/// object. For the short sword: shortSwordTap false shows sword1; shortSwordTap true with
	/// item12Get false shows sword2; both true hides both.
	/// </summary>
	public static void ChangeImagesByFlag()
	{
		//ヒントコイン前面か上空か
		if (!Globals.coinFlags["hintCoin8Get"]){
			// The coin is placed by setting its local position directly rather than with
			// ObjectMoveIn or ObjectMoveOut.
			GO["hint_coin8"].transform.localPosition = new Vector3(300, 185, 0);
		}else{
			GO["hint_coin8"].transform.localPosition = new Vector3(1500, 0, 0);
		}
		
		//短剣欄カギ主室
		if(!Globals.flags["shortSwordTap"]){
			GameScript.ObjectMoveIn(GO["room5_short_sword1"]);
			GameScript.ObjectMoveOut(GO["room5_short_sword2"]);
		}else if(!Globals.flags["item12Get"]){
			GameScript.ObjectMoveOut(GO["room5_short_sword1"]);
			GameScript.ObjectMoveIn(GO["room5_short_sword2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room5_short_sword1"]);
			GameScript.ObjectMoveOut(GO["room5_short_sword2"]);
		}
		
		//ネックレスペンダント
		if(!Globals.flags["item18Use"]){
			GameScript.ObjectMoveIn(GO["room5_necklace1"]);
			GameScript.ObjectMoveOut(GO["room5_necklace2"]);
		}else if(!Globals.flags["item19Get"]){
			GameScript.ObjectMoveOut(GO["room5_necklace1"]);
			GameScript.ObjectMoveIn(GO["room5_necklace2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room5_necklace1"]);
			GameScript.ObjectMoveOut(GO["room5_necklace2"]);
		}
		
		//小物入れのフタ
		if (!Globals.flags["R5_WoodBoxQuestClear"]){
			GameScript.ObjectMoveIn(GO["room5_wood_box1"]);
			GameScript.ObjectMoveOut(GO["room5_wood_box2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room5_wood_box1"]);
			GameScript.ObjectMoveIn(GO["room5_wood_box2"]);
		}
		
		//扉主室
		if(!Globals.flags["item19Use_Door"]){
			GameScript.ObjectMoveOut(GO["room5_tapestry_jewel1"]);
			GameScript.ObjectMoveOut(GO["room5_tapestry_jewel2"]);
			GameScript.ObjectMoveIn(GO["room5_door1"]);
			GameScript.ObjectMoveOut(GO["room5_door2"]);
			GameScript.ObjectMoveOut(GO["room5_door3"]);
		}else if(!Globals.flags["R5_DoorQuestClear"]){
			GameScript.ObjectMoveOut(GO["room5_tapestry_jewel1"]);
			GameScript.ObjectMoveOut(GO["room5_tapestry_jewel2"]);
			GameScript.ObjectMoveOut(GO["room5_door1"]);
			GameScript.ObjectMoveIn(GO["room5_door2"]);
			GameScript.ObjectMoveOut(GO["room5_door3"]);
		}else{
			GameScript.ObjectMoveIn(GO["room5_tapestry_jewel1"]);
			GameScript.ObjectMoveIn(GO["room5_tapestry_jewel2"]);
			GameScript.ObjectMoveOut(GO["room5_door1"]);
			GameScript.ObjectMoveOut(GO["room5_door2"]);
			GameScript.ObjectMoveIn(GO["room5_door3"]);
		}
		
		
		//楽譜詳細
		if(!Globals.flags["item21Get"]){
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_score"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_score"]);
		}
		
		//短剣詳細
		if(!Globals.flags["shortSwordTap"]){
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_short_sword1"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_short_sword2"]);
			GameScript.ObjectMoveIn(GO_detail2["room5detail2_short_sword1"]);
			GameScript.ObjectMoveOut(GO_detail2["room5detail2_short_sword2"]);
		}else if(!Globals.flags["item12Get"]){
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_short_sword1"]);
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_short_sword2"]);
			GameScript.ObjectMoveOut(GO_detail2["room5detail2_short_sword1"]);
			GameScript.ObjectMoveIn(GO_detail2["room5detail2_short_sword2"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_short_sword1"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_short_sword2"]);
			GameScript.ObjectMoveOut(GO_detail2["room5detail2_short_sword1"]);
			GameScript.ObjectMoveOut(GO_detail2["room5detail2_short_sword2"]);
		}
		
		//ネックレス詳細
		if(!Globals.flags["item18Use"]){
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_wall_necklace1"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_wall_necklace2"]);
			GameScript.ObjectMoveIn(GO_detail3["room5detail3_necklace1"]);
			GameScript.ObjectMoveOut(GO_detail3["room5detail3_necklace2"]);
		}else if(!Globals.flags["item19Get"]){
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_wall_necklace1"]);
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_wall_necklace2"]);
			GameScript.ObjectMoveOut(GO_detail3["room5detail3_necklace1"]);
			GameScript.ObjectMoveIn(GO_detail3["room5detail3_necklace2"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_wall_necklace1"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_wall_necklace2"]);
			GameScript.ObjectMoveOut(GO_detail3["room5detail3_necklace1"]);
			GameScript.ObjectMoveOut(GO_detail3["room5detail3_necklace2"]);
		}
		
		//小物入れのフタ未クエ成功
		if(!Globals.flags["item15Use_WoodBox"]){
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_panel1"]);
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_panel2"]);
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_button_ok"]);
			GO_detail4["number1"].transform.localPosition = new Vector3(1500, 0, 0);
			GO_detail4["number2"].transform.localPosition = new Vector3(1500, 0, 0);
			GO_detail4["number3"].transform.localPosition = new Vector3(1500, 0, 0);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_panel1"]);
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_panel2"]);
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_button_ok"]);
			GO_detail4["number1"].transform.localPosition = new Vector3(-233, -50, 0);
			GO_detail4["number2"].transform.localPosition = new Vector3(2, -50, 0);
			GO_detail4["number3"].transform.localPosition = new Vector3(238, -50, 0);
		}
		//小物入れのフタクエ成功解答後
		if(!Globals.flags["R5_WoodBoxQuestClear"]){
			GameScript.ObjectMoveOut(GO_detail4["answer_after"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail4["answer_after"]);
		}
		
		//小物入れのフタ詳細
		if(!Globals.flags["item16Get"]){
			GameScript.ObjectMoveIn(GO_detail5["room5detail5_crystal"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail5["room5detail5_crystal"]);
		}
		
		
		//壁パズル未クエ成功
		if(!Globals.flags["R5_DoorQuestClear"]){
			GameScript.ObjectMoveOut(GO_detail6["answer_after"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail6["answer_after"]);
		}
	}
	
	/// <summary>
	/// The coin flag is set before ChangeImagesByFlag, so the refresh already moves the coin to its
	/// collected position. The count increment adds one coin to the shared hint-coin total.
	/// </summary>
	public static void HintCoin8Get()
	{
		Globals.coinFlags["hintCoin8Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		
		Sound.PlaySE("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode(new string[]{"textonly ヒントコインを入手しました@"});
		
		ChangeImagesByFlag();
		
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "8");
	}
	
	public static void OnClickDetail_ShortSwordTap()
	{
		Globals.flags["shortSwordTap"] = true;
		ChangeImagesByFlag();
	}
	
	/// <summary>
	/// Nothing is taken while itemAll is set; only the full-inventory message is shown. Otherwise
	/// item12Get is set before the refresh, so the sword is hidden in the room and in both detail
	/// views in the same call.
	/// </summary>
	public static void OnClickDetail_ShortSwordGet()
	{
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(12);
			Globals.flags["item12Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_12");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(new string[]{
				"text 何ですか、この先っぽがグリグリした剣は！@ sakura_ikari",
				"changeimagesbyflag()"
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new string[]{ "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
		}
	}
	
	/// <summary>
	/// Each use with item 15 selected raises the redDye counter, and the item is removed only when
	/// the counter reaches exactly 4. For example, a counter at 3 goes to 4 and LostItem(15) runs;
	/// at 1 it goes to 2 and the dye stays. The percentage gain (parcent4) is applied on each of
	/// these clicks.
	/// </summary>
	public static void OnClickDetail_RedDyeUse_WoodBox()
	{
		if(Globals.selectedItem == 15){
			Globals.count["redDye"]++;
			Globals.flags["item15Use_WoodBox"] = true;
			if(Globals.count["redDye"] == 4){
				GameScript.LostItem(15);
			}
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{ "text 真っ赤に染めちゃうよー♪@ sakura_warai"});
			Globals.count["parcentage"]=Globals.count["parcentage"]+GameScript.parcent4;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new string[]{ "text 何か書いてあるけど、擦れてて読めません@ sakura_komari"});
		}
	}
	
	public static void OnClickDetail_CrystalGet()
	{
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(16);
			Globals.flags["item16Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_16");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(new string[]{
				"text 水晶玉がありました@ sakura_warai",
				"changeimagesbyflag()"
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new string[]{ "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
		}
	}
	
	/// <summary>
	/// Using item 18 removes it and sets item18Use. The refresh then swaps necklace1 for necklace2
	/// in the room and in views 1 and 3, and makes necklace2 available for
	/// OnClickDetail_NecklaceGet.
	/// </summary>
	public static void OnClickDetail_HolyWaterUse()
	{
		if(Globals.selectedItem == 18){
			GameScript.LostItem(18);
			Globals.flags["item18Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/flash", 1, 1f);
			GameScript.StartEventMode(new string[]{ "text 浄化します！@ sakura_ikari"});
			Globals.count["parcentage"]=Globals.count["parcentage"]+GameScript.parcent4;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new string[]{ "text このペンダント…\n呪われています！@ sakura_ikari" });
		}
	}
	
	/// <summary>
	/// Same pattern as the other pickups: full-inventory check, flag, refresh, item popup and
	/// sound, then a script whose last line refreshes again.
	/// </summary>
	public static void OnClickDetail_NecklaceGet()
	{
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(19);
			Globals.flags["item19Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_19");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(new string[]{
				"text 星屑の首飾りを入手しました♪@ sakura_warai",
				"changeimagesbyflag()"
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new string[]{ "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
		}
	}
	
	/// <summary>
	/// Only item 19 has any effect here. Any other selection does nothing and shows no message.
	/// Unlike the holy water, the necklace is not removed from the inventory.
	/// </summary>
	public static void OnClick_NecklaceUse_Door()
	{
		if(Globals.selectedItem == 19){
			Globals.flags["item19Use_Door"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/ground_rumble", 1, 1f);
			GameScript.StartEventMode(new string[]{ "text おおー、あの本はこの事を言ってたんですね@ sakura_odoroki"});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}
	}
	
	/// <summary>
	/// Picks up item 21 from view 1. item21Get then hides the score there on every later refresh.
	/// </summary>
	public static void OnClickDetail_ScoreGet()
	{
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(21);
			Globals.flags["item21Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_21");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(new string[]{
				"text 楽譜を拾いました@ sakura_niga",
				"changeimagesbyflag()"
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new string[]{ "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
		}
	}

	
	/// <summary>
	/// Switches the global area and room to 3 and 6. The texture and layout calls run before the
	/// refresh, and BlackOut runs last.
	/// </summary>
	public static void OnClick_MoveRoom6()
	{
		Globals.nowArea = 3;
		Globals.nowRoom = 6;
		GameScript.ChangeTexture();
		GameScript.SetActiveRoomLayout();
		ChangeImagesByFlag();
		GameScript.BlackOut();
	}



	
	/// <summary>
	/// When the puzzle is solved the dials are set to the answer 2, 6, 8, so revisiting the box
	/// shows the solution rather than zeros.
	/// </summary>
	public static void R5_WoodBoxQuestResetPanel()
	{
		if(!Globals.flags["R5_WoodBoxQuestClear"]){
			panel[1] = 0;
			panel[2] = 0;
			panel[3] = 0;
			R5_WoodBoxQuestSetPanelImage();
		}else{
			panel[1] = 2;
			panel[2] = 6;
			panel[3] = 8;
			R5_WoodBoxQuestSetPanelImage();
		}
	}
	
	/// <summary>
	/// Each click advances one dial, with digits 0 to 9 and wrap-around: 9 becomes 10, which is
	/// reset to 0.
	/// </summary>
	public static void R5_WoodBoxQuestClickPanel(int panelNumber)
	{
		if(!Globals.flags["R5_WoodBoxQuestClear"]){
			panel[panelNumber]++;
			if(panel[panelNumber] > 9){
				panel[panelNumber] = 0;
			}
			R5_WoodBoxQuestSetPanelImage();
			Sound.PlaySE("Sound/put_hi", 1, 1f);
		}else{
			//既に解除されている場合
		}
	}
	
	/// <summary>
	/// Sprite names are built by appending the digit, e.g. panel[2] = 7 selects
	/// "room5detail4_number7".
	/// </summary>
	public static void R5_WoodBoxQuestSetPanelImage()
	{
		ImageUtils.ChangeSprite(GO_detail4["number1"],"room5detail4_number"+panel[1]);
		ImageUtils.ChangeSprite(GO_detail4["number2"],"room5detail4_number"+panel[2]);
		ImageUtils.ChangeSprite(GO_detail4["number3"],"room5detail4_number"+panel[3]);
	}
	
	/// <summary>
	/// Only 2, 6, 8 clears the puzzle. Any other combination is reset to 0, 0, 0, so a wrong answer
	/// sends the player back to all zeros rather than keeping the partial entry.
	/// </summary>
	public static void R5_WoodBoxQuestClearJudge()
	{
		if(panel[1] == 2 && panel[2] == 6 && panel[3] == 8){
			Globals.flags["R5_WoodBoxQuestClear"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new string[]{
				"text 数字は嫌いですが、何とかなりました…@ sakura_naki",
				"text それより、何でドラゴンは居ないの？@ sakura_hajirai"
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "8");
		}else{
			R5_WoodBoxQuestResetPanel();
		}
	}


	
	/// <summary>
	/// The solved door dials show 3, 0, 5, 6. Unsolved dials are cleared to zero on every entry.
	/// </summary>
	public static void R5_DoorQuestResetPanel()
	{
		if(!Globals.flags["R5_DoorQuestClear"]){
			panel2[1] = 0;
			panel2[2] = 0;
			panel2[3] = 0;
			panel2[4] = 0;
			R5_DoorQuestSetPanelImage();
		}else{
			panel2[1] = 3;
			panel2[2] = 0;
			panel2[3] = 5;
			panel2[4] = 6;
			R5_DoorQuestSetPanelImage();
		}
	}
	
	/// <summary>
	/// Door dials use digits 0 to 8: 8 becomes 9, which wraps to 0, so no "number9" sprite is ever
	/// requested.
	/// </summary>
	public static void R5_DoorQuestClickPanel(int panel2Number)
	{
		if(!Globals.flags["R5_DoorQuestClear"]){
			panel2[panel2Number]++;
			if(panel2[panel2Number] > 8){
				panel2[panel2Number] = 0;
			}
			R5_DoorQuestSetPanelImage();
			Sound.PlaySE("Sound/put_hi", 1, 1f);
		}else{
			//既に解除されている場合
		}
	}
	
	
	
	
	/// <summary>
	/// Same sprite naming as the box dials, with the "room5detail6_number" prefix and four dials.
	/// </summary>
	public static void R5_DoorQuestSetPanelImage()
	{
		ImageUtils.ChangeSprite(GO_detail6["number1"],"room5detail6_number"+panel2[1]);
		ImageUtils.ChangeSprite(GO_detail6["number2"],"room5detail6_number"+panel2[2]);
		ImageUtils.ChangeSprite(GO_detail6["number3"],"room5detail6_number"+panel2[3]);
		ImageUtils.ChangeSprite(GO_detail6["number4"],"room5detail6_number"+panel2[4]);
	}

	/// <summary>
	/// On success, view 6 is closed before the refresh so the opened door3 in the main room is
	/// visible. This clear adds parcent4 rather than parcent2 and sends a separate analytics label.
	/// A wrong answer resets all four dials to zero.
	/// </summary>
	public static void R5_DoorQuestClearJudge()
	{
		if(panel2[1] == 3 && panel2[2] == 0 && panel2[3] == 5 && panel2[4] == 6){
			Globals.flags["R5_DoorQuestClear"] = true;
			detailLayout6.SetActive(false);
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/stone_door", 1, 1f);
			GameScript.StartEventMode(new string[]{"text 扉が開きました！@ sakura_warai"});
			Globals.count["parcentage"]=Globals.count["parcentage"]+GameScript.parcent4;
			GameScript.ParcentageImage();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "10");
		}else{
			R5_DoorQuestResetPanel();
		}
	}
}
