/*
 * Runs one room of the game: a main view plus five detail views, each view being a sub-layout
 * taken from LS.Control.subLayouts. Initialize must run first, because it fills the static
 * dictionaries and layout fields and registers every click handler. Each handler reads
 * Globals.selectedItem and Globals.flags, updates flags, counters, inventory and progress through
 * GameScript, and then calls ChangeImagesByFlag. ChangeImagesByFlag rebuilds which objects are
 * shown from the flags alone. OnChangeRoom closes the detail views, resets the skull toggle,
 * starts the opening story once, and refreshes the images.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;
using com.dornetro.unityLibraries;

/// <summary>
/// Every member except the empty instance Loop is static, so the room's state is kept in these
/// fields and in Globals, not in a component instance.
/// </summary>
public class Room4 : MonoBehaviour
{
	
	//  それぞれのオブジェクトを格納する連想配列
	public static Dictionary<String, GameObject> GO = new Dictionary<String, GameObject>();
	/// <summary>
	/// GO_detail1 through GO_detail5 hold the children of detailLayout1 through detailLayout5, in
	/// the same order.
	/// </summary>
	public static Dictionary<String, GameObject> GO_detail1 = new Dictionary<String, GameObject>();
	public static Dictionary<String, GameObject> GO_detail2 = new Dictionary<String, GameObject>();
	public static Dictionary<String, GameObject> GO_detail3 = new Dictionary<String, GameObject>();
	public static Dictionary<String, GameObject> GO_detail4 = new Dictionary<String, GameObject>();
	public static Dictionary<String, GameObject> GO_detail5 = new Dictionary<String, GameObject>();
	//  それぞれのレイアウトオブジェクトを格納する静的変数
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	
	
	// Initializeメソッド
	public static void Initialize () {
		// Each indexer call throws if the name is missing from subLayouts, so all six sub-layout
		// names used here must be registered before Initialize is called.
		detailLayout1 = LS.Control.subLayouts["Room4Detail1"];
		detailLayout2 = LS.Control.subLayouts["Room4Detail2"];
		detailLayout3 = LS.Control.subLayouts["Room4Detail3"];
		detailLayout4 = LS.Control.subLayouts["Room4Detail4"];
		detailLayout5 = LS.Control.subLayouts["Room4Detail5"];
		
		//  静的変数GOに、このレイアウト内のすべてのオブジェクトに別名を付けて格納する
		GO = GameObjectUtils.FindAllChildrenGameObject(LS.Control.subLayouts["Room4"]);
		// The layout fields must be assigned above before they are passed here, which is why this
		// block comes after the lookups.
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		
		//===以下に各オブジェクトをタップした時の処理を記述する=======================================
		
		
		LS.ClickEvent.SetOnClickEvent(GO["hint_coin6"], () => {HintPop.UPCoin(HintPop.coinGet, () => {
				HintCoin6Get();
			}, () => {LS.Control.subLayouts["TitlePop"].SetActive(true);});
		});
		// Coin 7 is a child of detail layout 1, so its object comes from GO_detail1, not GO.
		LS.ClickEvent.SetOnClickEvent(GO_detail1["hint_coin7"], () => {HintPop.UPCoin(HintPop.coinGet, () => {
				HintCoin7Get();
			}, () => {LS.Control.subLayouts["TitlePop"].SetActive(true);});
		});
		
		// The desk, basket, fireplace and rack each switch the arrows to detail mode before
		// showing their detail layout.
		LS.ClickEvent.SetOnClickEvent(GO["room4_desk"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(true);
		});
		
		LS.ClickEvent.SetOnClickEvent(GO["room4_basket"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive(true);
		});
		// The cork and the moon in the basket detail are separate targets; their visibility is set
		// independently at the item12Use and item13Get checks in ChangeImagesByFlag.
		LS.ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_wine_cork"], () => {OnClickDetail_SwordUse();});
		LS.ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_wine_moon"], () => {OnClickDetail_MoonGet();});
		
		LS.ClickEvent.SetOnClickEvent(GO["room4_fireplace"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout3.SetActive(true);
		});
		// ChangeImagesByFlag shows only one of the three firewood stages at a time. Stage 1 reacts
		// to item 4, stage 2 to item 7, and stage 3 only shows a message.
		LS.ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_firewood1"], () => {OnClickDetail_StoneUse_Fireplace();});
		LS.ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_firewood2"], () => {OnClickDetail_BellowsUse_Fire();});
		
		LS.ClickEvent.SetOnClickEvent(GO["room4_rack"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(true);
		});
		// Both skull images call the same handler, so tapping either one flips skullMove, or uses
		// item 17 once item5Get is set.
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_skull1"], () => {OnClickDetail_SkullMove();});
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_skull2"], () => {OnClickDetail_SkullMove();});
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle11"], () => {OnClickDetail_Bottle1Open();});
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle21"], () => {OnClickDetail_Bottle2Open();});
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle31"], () => {OnClickDetail_Bottle3Open();});
		// This bottle's contents act as a two-step target. While bottle1Open is false, a tap opens
		// the bottle; after that, taps try the red dye. Example: first tap sets bottle1Open true;
		// a second tap with item 15 selected sets item15Use_Bottle1.
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle_in11"], () => {
			if(!Globals.flags["bottle1Open"]){
				OnClickDetail_Bottle1Open();
			}else {
				OnClickDetail_RedDyeUse_Bottle1();
			}
		});
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle_in21"], () => {
			if(!Globals.flags["bottle2Open"]){
				OnClickDetail_Bottle2Open();
			}else {
				OnClickDetail_RedDyeUse_Bottle2();
			}
		});
		
		// Same two-step rule for bottle 3, driven by bottle3Open and item15Use_Bottle3.
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle_in31"], () => {
			if(!Globals.flags["bottle3Open"]){
				OnClickDetail_Bottle3Open();
			}else {
				OnClickDetail_RedDyeUse_Bottle3();
			}
		});
		// ChangeImagesByFlag moves the star in only when skullMove is true and item5Get is false.
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_star"], () => {OnClickDetail_StarGet();});
		// bottle_in32 is bottle 3's contents after red dye. Unlike the other two dyed states, it
		// takes item 16 instead of only showing a message.
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle_in32"], () => {OnClickDetail_CrystalUse();});
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_skull3"], () => {OnClickDetail_HolyWaterGet();});
		
		// Detail 3 is hidden before detail 5 is shown, so going up from the fireplace replaces one
		// detail view with the other instead of stacking them.
		LS.ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_fireplace_top"], () => {
			GameScript.SetDetailModeArrow();
			detailLayout3.SetActive(false);
			detailLayout5.SetActive(true);
		});
		// The hole takes the selected item, and the smoke gives out the result. The two are split
		// so that inserting never hands out an item.
		LS.ClickEvent.SetOnClickEvent(GO_detail5["room4detail5_hole"], () => {OnClickDetail_ItemUse_Top();});
		LS.ClickEvent.SetOnClickEvent(GO_detail5["room4detail5_smoke"], () => {OnClickDetail_KeyRibbonGet();});
		// Firewood stage 3 is the final fire state and only shows a line of dialogue.
		LS.ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_firewood3"], () => {
			GameScript.StartEventMode(
				"text これ以上、火は強くなりそうもないです@ sakura_hohoemi"
			);
		});
		// The dyed states of bottles 1 and 2 only show a message; each one says which liquid is
		// inside.
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle_in12"], () => {
			GameScript.StartEventMode(
				"text 赤色の液体が入っています@ sakura_hohoemi"
			);
		});
		LS.ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_bottle_in22"], () => {
			GameScript.StartEventMode(
				"text 橙色の液体が入っています@ sakura_hohoemi"
			);
		});
		
	}
	
	// OnChangeRoomメソッド
	public static void OnChangeRoom () {
		// All five detail views are closed, so entering the room always starts in the main view.
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		// skullMove is reset on every entry, so the moved skull returns to its resting image each
		// time the room is re-entered.
		Globals.flags["skullMove"] = false;
		
		// The script sets storyEvent1 itself through its "flag storyEvent1 true" command, so the
		// opening plays only until that command has run.
		if(!Globals.flags["storyEvent1"]){
			GameScript.StartEventMode(
				"voice 5",
				"textbig ドラゴンが来る気配が全くない。。。@ sakura_ikari",
				"voice 6",
				"textbig 私って、うっかり魔法少女なのかもしれません@ sakura_niga",
				"voice 7",
				"textbig しかも入ったのは良いけど、出られなくなるとは…@ sakura_hajirai",
				"flag storyEvent1 true",
				"changeimagesbyflag()"
			);
		}
		
		GameScript.SetRoomRightNoneModeArrow();
		
		// Runs whether or not the story event started, so the images match the flags as soon as
		// the room is entered.
		ChangeImagesByFlag();
		
	}
	
	// Loopメソッド
	void Loop () {
	}
	
	/// <summary>
	/// Recomputes every image's placement from the flags (plus skullMove), so it can be called any
	/// number of times after any change. Every flag key it reads must exist in Globals.flags or the
	/// indexer throws.
	/// </summary>
	public static void ChangeImagesByFlag(){
		
		// The hint coins are placed by setting one of two fixed local positions directly, not
		// through ObjectMoveIn or ObjectMoveOut.
		if(!Globals.coinFlags["hintCoin6Get"]){
			GO["hint_coin6"].transform.localPosition = new Vector3(162f, 270f, 0f);
		}else{
			GO["hint_coin6"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}
		if(!Globals.coinFlags["hintCoin7Get"]){
			GO_detail1["hint_coin7"].transform.localPosition = new Vector3(80f, 200f, 0f);
		}else{
			GO_detail1["hint_coin7"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}
		
		// The wine bottle has three stages: bottle1 until item12Use, then bottle2 until item13Get,
		// then bottle3. Example: item12Use true and item13Get false moves bottle2 in and bottles 1
		// and 3 out.
		if(!Globals.flags["item12Use"]){
			GameScript.ObjectMoveIn(GO["room4_wine_bottle1"]);
			GameScript.ObjectMoveOut(GO["room4_wine_bottle2"]);
			GameScript.ObjectMoveOut(GO["room4_wine_bottle3"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_wine_bottle1"]);
			if(!Globals.flags["item13Get"]){
				GameScript.ObjectMoveIn(GO["room4_wine_bottle2"]);
				GameScript.ObjectMoveOut(GO["room4_wine_bottle3"]);
			}else{
				GameScript.ObjectMoveOut(GO["room4_wine_bottle2"]);
				GameScript.ObjectMoveIn(GO["room4_wine_bottle3"]);
			}
		}
		
		// The main-room firewood follows the same three stages as the fireplace detail further
		// down, driven first by item4Use_Fireplace and then by item7Use_Fire.
		if(!Globals.flags["item4Use_Fireplace"]){
			GameScript.ObjectMoveIn(GO["room4_firewood1"]);
			GameScript.ObjectMoveOut(GO["room4_firewood2"]);
			GameScript.ObjectMoveOut(GO["room4_firewood3"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_firewood1"]);
			if(!Globals.flags["item7Use_Fire"]){
				GameScript.ObjectMoveIn(GO["room4_firewood2"]);
				GameScript.ObjectMoveOut(GO["room4_firewood3"]);
			}else{
				GameScript.ObjectMoveOut(GO["room4_firewood2"]);
				GameScript.ObjectMoveIn(GO["room4_firewood3"]);
			}
		}
		
		// Each rack bottle has two independent image pairs: its cap, set by bottleNOpen, and its
		// contents, set by item15Use_BottleN. Example: bottle1Open true and item15Use_Bottle1
		// false shows rack_bottle12 with rack_bottle_in11.
		if(!Globals.flags["bottle1Open"]){
			GameScript.ObjectMoveIn(GO["room4_rack_bottle11"]);
			GameScript.ObjectMoveOut(GO["room4_rack_bottle12"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_rack_bottle11"]);
			GameScript.ObjectMoveIn(GO["room4_rack_bottle12"]);
		}
		if(!Globals.flags["item15Use_Bottle1"]){
			GameScript.ObjectMoveIn(GO["room4_rack_bottle_in11"]);
			GameScript.ObjectMoveOut(GO["room4_rack_bottle_in12"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_rack_bottle_in11"]);
			GameScript.ObjectMoveIn(GO["room4_rack_bottle_in12"]);
		}
		if(!Globals.flags["bottle2Open"]){
			GameScript.ObjectMoveIn(GO["room4_rack_bottle21"]);
			GameScript.ObjectMoveOut(GO["room4_rack_bottle22"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_rack_bottle21"]);
			GameScript.ObjectMoveIn(GO["room4_rack_bottle22"]);
		}
		if(!Globals.flags["item15Use_Bottle2"]){
			GameScript.ObjectMoveIn(GO["room4_rack_bottle_in21"]);
			GameScript.ObjectMoveOut(GO["room4_rack_bottle_in22"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_rack_bottle_in21"]);
			GameScript.ObjectMoveIn(GO["room4_rack_bottle_in22"]);
		}
		if(!Globals.flags["bottle3Open"]){
			GameScript.ObjectMoveIn(GO["room4_rack_bottle31"]);
			GameScript.ObjectMoveOut(GO["room4_rack_bottle32"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_rack_bottle31"]);
			GameScript.ObjectMoveIn(GO["room4_rack_bottle32"]);
		}
		if(!Globals.flags["item15Use_Bottle3"]){
			GameScript.ObjectMoveIn(GO["room4_rack_bottle_in31"]);
			GameScript.ObjectMoveOut(GO["room4_rack_bottle_in32"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_rack_bottle_in31"]);
			GameScript.ObjectMoveIn(GO["room4_rack_bottle_in32"]);
		}
		
		// The main-room skull depends only on item17Use, not on skullMove, unlike the skulls in
		// detail 4.
		if(!Globals.flags["item17Use"]){
			GameScript.ObjectMoveIn(GO["room4_skull1"]);
			GameScript.ObjectMoveOut(GO["room4_skull2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_skull1"]);
			GameScript.ObjectMoveIn(GO["room4_skull2"]);
		}
		// The extra rack bottle disappears from both views once item18Get is set by the holy water
		// pickup.
		if(!Globals.flags["item18Get"]){
			GameScript.ObjectMoveIn(GO["room4_rack_bottle_other"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_rack_bottle_other"]);
		}
		
		if(!Globals.flags["item12Use"]){
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_wine_cork"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_wine_cork"]);
		}
		if(!Globals.flags["item13Get"]){
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_wine_moon"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_wine_moon"]);
		}
		
		// Mirrors the main-room firewood stages so that the fireplace detail and the main view
		// always agree.
		if(!Globals.flags["item4Use_Fireplace"]){
			GameScript.ObjectMoveIn(GO_detail3["room4detail3_firewood1"]);
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_firewood2"]);
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_firewood3"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_firewood1"]);
			if(!Globals.flags["item7Use_Fire"]){
				GameScript.ObjectMoveIn(GO_detail3["room4detail3_firewood2"]);
				GameScript.ObjectMoveOut(GO_detail3["room4detail3_firewood3"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail3["room4detail3_firewood2"]);
				GameScript.ObjectMoveIn(GO_detail3["room4detail3_firewood3"]);
			}
		}
		
		
		// Detail 4 repeats the rack's cap and contents pairs for its own copies of the three
		// bottles.
		if(!Globals.flags["bottle1Open"]){
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle11"]);
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle12"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle11"]);
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle12"]);
		}
		if(!Globals.flags["item15Use_Bottle1"]){
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle_in11"]);
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle_in12"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle_in11"]);
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle_in12"]);
		}
		if(!Globals.flags["bottle2Open"]){
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle21"]);
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle22"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle21"]);
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle22"]);
		}
		if(!Globals.flags["item15Use_Bottle2"]){
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle_in21"]);
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle_in22"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle_in21"]);
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle_in22"]);
		}
		if(!Globals.flags["bottle3Open"]){
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle31"]);
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle32"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle31"]);
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle32"]);
		}
		if(!Globals.flags["item15Use_Bottle3"]){
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle_in31"]);
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle_in32"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle_in31"]);
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle_in32"]);
		}
		
		
		// skullMove decides first. When it is true, skull2 is shown whatever item17Use is, and the
		// star appears until item5Get is set. When it is false, skull1 or skull3 is shown
		// depending on item17Use, and the star stays out. Example: skullMove true and item5Get
		// false moves skull2 and the star in.
		if(!Globals.flags["skullMove"]){
			if(!Globals.flags["item17Use"]){
				GameScript.ObjectMoveIn(GO_detail4["room4detail4_skull1"]);
				GameScript.ObjectMoveOut(GO_detail4["room4detail4_skull2"]);
				GameScript.ObjectMoveOut(GO_detail4["room4detail4_skull3"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail4["room4detail4_skull1"]);
				GameScript.ObjectMoveOut(GO_detail4["room4detail4_skull2"]);
				GameScript.ObjectMoveIn(GO_detail4["room4detail4_skull3"]);
			}
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_star"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_skull1"]);
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_skull2"]);
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_skull3"]);
			if(!Globals.flags["item5Get"]){
				GameScript.ObjectMoveIn(GO_detail4["room4detail4_star"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail4["room4detail4_star"]);
			}
		}
		
		
		if(!Globals.flags["item18Get"]){
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_bottle_other"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_bottle_other"]);
		}
		
		
		// Each ingredient placed in the top of the fireplace shows in detail 5 once its own use
		// flag is set.
		if(!Globals.flags["item8Use"]){
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_bandage"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail5["room4detail5_bandage"]);
		}
		if(!Globals.flags["item9Use"]){
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_key1"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail5["room4detail5_key1"]);
		}
		if(!Globals.flags["item10Use"]){
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_key2"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail5["room4detail5_key2"]);
		}
		if(!Globals.flags["item20Use"]){
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_horn"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail5["room4detail5_horn"]);
		}
		if(!Globals.flags["item21Use"]){
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_score"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail5["room4detail5_score"]);
		}
		// All three ingredients plus the raised fire are needed. Only then do the ingredient
		// images go out (see the end of this block) and the smoke can appear.
		if(
			Globals.flags["item8Use"] &&
			Globals.flags["item9Use"] &&
			Globals.flags["item10Use"] &&
			Globals.flags["item7Use_Fire"]
		){
			// The smoke is shown until item11Get; after that the horn and score pair decides.
			if(!Globals.flags["item11Get"]){
				GameScript.ObjectMoveIn(GO_detail5["room4detail5_smoke"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail5["room4detail5_smoke"]);
				// When both horn and score are used, the smoke is moved in again until item22Get,
				// and the horn and score images are moved out.
				if(Globals.flags["item20Use"] && Globals.flags["item21Use"]){
					if(!Globals.flags["item22Get"]){
						GameScript.ObjectMoveIn(GO_detail5["room4detail5_smoke"]);
					}else{
						GameScript.ObjectMoveOut(GO_detail5["room4detail5_smoke"]);
					}
					GameScript.ObjectMoveOut(GO_detail5["room4detail5_horn"]);
					GameScript.ObjectMoveOut(GO_detail5["room4detail5_score"]);
				}else{
					GameScript.ObjectMoveOut(GO_detail5["room4detail5_smoke"]);
				}
			}
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_bandage"]);
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_key1"]);
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_key2"]);
		}else{
			// Without all four conditions the smoke stays out.
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_smoke"]);
		}
		
		
	}
	
	/// <summary>
	/// Sets the coin flag, adds one to the hintCoin count, shows the ItemGet popup with the coin
	/// sprite, plays the sound and starts the message. The refresh then moves coin 6 to its
	/// collected position, and the last step sends the analytics event labelled "6". The flag is
	/// not read first, so every call adds one to the count.
	/// </summary>
	public static void HintCoin6Get(){
		Globals.coinFlags["hintCoin6Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(LS.Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		LS.Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode(
				"textonly ヒントコインを入手しました@"
		);
		ChangeImagesByFlag();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "6");
	}
	/// <summary>
	/// Same steps as HintCoin6Get, applied to coin 7 in detail layout 1 and sending the label "7".
	/// </summary>
	public static void HintCoin7Get(){
		Globals.coinFlags["hintCoin7Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(LS.Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		LS.Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode(
				"textonly ヒントコインを入手しました@"
		);
		ChangeImagesByFlag();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "7");
	}
	
	
	
	/// <summary>
	/// Three cases. Before item 5 is collected, taps toggle skullMove, which reveals or hides the
	/// star. After that, selecting item 17 uses it up. Any other tap only shows a remark.
	/// </summary>
	public static void OnClickDetail_SkullMove(){
		// Example: item5Get false and skullMove false; the tap sets skullMove true, and the
		// refresh moves skull2 and the star in.
		if(!Globals.flags["item5Get"]){
			if(!Globals.flags["skullMove"]){
				Globals.flags["skullMove"] = true;
			}else{
				Globals.flags["skullMove"] = false;
			}
			ChangeImagesByFlag();
		}else if(Globals.selectedItem == 17){
			GameScript.LostItem(17);
			Globals.flags["item17Use"] = true;
			// skullMove is cleared here so that the refresh takes the item17Use branch and shows
			// skull3.
			Globals.flags["skullMove"] = false;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/mono_in", 1, 1f);
			GameScript.StartEventMode(
				"text ここですね！@ sakura_ikari",
				"text ガイコツが泣いている！@ sakura_odoroki"
			);
			// Progress grows by parcent2, and ParcentageImage is called afterwards so that the
			// shown percentage matches the counter.
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(
				"text 何だろうこのガイコツ…気になります@ sakura_hajirai"
			);
		}
	}
	public static void OnClickDetail_StarGet(){
		// itemAll is treated as a full inventory; when it is set, the item is not given and a
		// notice is shown instead.
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(5);
			Globals.flags["item5Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(LS.Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_5");
			LS.Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(
				"text 時のかけらを発見です！@ sakura_warai",
				"changeimagesbyflag()"
			);
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
			);
		}
	}
	
	/// <summary>
	/// Each use of item 4 sets item4Use_Fireplace and adds one to the stone counter. The item is
	/// removed only when the counter reaches exactly 5. Example: on the fourth use the counter is 4
	/// and the item is kept; the fifth use removes it.
	/// </summary>
	public static void OnClickDetail_StoneUse_Fireplace(){
		if(Globals.selectedItem == 4){
			Globals.count["stone"]++;
			if(Globals.count["stone"] == 5){
				GameScript.LostItem(4);
			}
			Globals.flags["item4Use_Fireplace"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/raitar", 1, 1f);
			GameScript.StartEventMode(
					"text えいっ♪@ sakura_warai"
			);
		}else{
			GameScript.StartEventMode(
					"text 何とかして火をつけないと…@ sakura_komari"
			);
		}
	}
	/// <summary>
	/// Uses up item 7 and raises the fire. If all three ingredients are already in, itemIn is
	/// cleared, because the mix is now complete.
	/// </summary>
	public static void OnClickDetail_BellowsUse_Fire(){
		if(Globals.selectedItem == 7){
			GameScript.LostItem(7);
			Globals.flags["item7Use_Fire"] = true;
			if(Globals.flags["item8Use"] && Globals.flags["item9Use"] && Globals.flags["item10Use"]){
				Globals.flags["itemIn"] = false;
			}
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/wind", 1, 1f);
			GameScript.StartEventMode(
				"text 一気に火力を上げます！@ sakura_ikari"
			);
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "5");
		}else{
			GameScript.StartEventMode(
				"text 火が弱すぎて錬金できそうにないです@ sakura_naki"
			);
		}
	}
	
	/// <summary>
	/// Branches on Globals.selectedItem. Items 8, 9, 10, 20 and 21 are put into the top and used
	/// up. The listed items are refused. With no accepted item, the flags choose a hint message.
	/// </summary>
	public static void OnClickDetail_ItemUse_Top(){
		if(Globals.selectedItem == 8){
			GameScript.LostItem(8);
			Globals.flags["item8Use"] = true;
			Globals.flags["itemIn"] = true;
			ChangeImagesByFlag();
			// Example: 8 and 9 were used earlier and the fire is raised; using 10 makes all four
			// true, so the jail sound plays and itemIn is cleared instead of showing the message.
			if(
				Globals.flags["item8Use"] &&
				Globals.flags["item9Use"] &&
				Globals.flags["item10Use"] &&
				Globals.flags["item7Use_Fire"]
			){
				Sound.PlaySE("Sound/jail", 1, 1f);
				Globals.flags["itemIn"] = false;
			}else{
				GameScript.StartEventMode(
					"text えいっ！@ sakura_warai"
				);
			}
		}else if(Globals.selectedItem == 9){
			GameScript.LostItem(9);
			Globals.flags["item9Use"] = true;
			Globals.flags["itemIn"] = true;
			ChangeImagesByFlag();
			if(
				Globals.flags["item8Use"] &&
				Globals.flags["item9Use"] &&
				Globals.flags["item10Use"] &&
				Globals.flags["item7Use_Fire"]
			){
				Sound.PlaySE("Sound/jail", 1, 1f);
				Globals.flags["itemIn"] = false;
			}else{
				GameScript.StartEventMode(
					"text えいっ！@ sakura_warai"
				);
			}
		}else if(Globals.selectedItem == 10){
			GameScript.LostItem(10);
			Globals.flags["item10Use"] = true;
			Globals.flags["itemIn"] = true;
			ChangeImagesByFlag();
			if(
				Globals.flags["item8Use"] &&
				Globals.flags["item9Use"] &&
				Globals.flags["item10Use"] &&
				Globals.flags["item7Use_Fire"]
			){
				Sound.PlaySE("Sound/jail", 1, 1f);
				Globals.flags["itemIn"] = false;
			}else{
				GameScript.StartEventMode(
					"text えいっ！@ sakura_warai"
				);
			}
		}else if(Globals.selectedItem == 20){
			GameScript.LostItem(20);
			Globals.flags["item20Use"] = true;
			Globals.flags["itemIn"] = true;
			ChangeImagesByFlag();
			if(Globals.flags["item20Use"] && Globals.flags["item21Use"]){
				Sound.PlaySE("Sound/jail", 1, 1f);
				Globals.flags["itemIn"] = false;
			}else{
				GameScript.StartEventMode(
					"text えいっ！@ sakura_warai"
				);
			}
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
		}else if(Globals.selectedItem == 21){
			GameScript.LostItem(21);
			Globals.flags["item21Use"] = true;
			Globals.flags["itemIn"] = true;
			ChangeImagesByFlag();
			if(Globals.flags["item20Use"] && Globals.flags["item21Use"]){
				Sound.PlaySE("Sound/jail", 1, 1f);
				Globals.flags["itemIn"] = false;
			}else{
				GameScript.StartEventMode(
					"text えいっ！@ sakura_warai"
				);
			}
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
		
		}else if( //この部分では錬金釜に入れられないアイテムと、時間経過を待っているだけのアイテムを選択できないようにしている
			Globals.selectedItem == 4 ||
			Globals.selectedItem == 5 ||
			Globals.selectedItem == 6 ||
			Globals.selectedItem == 7 ||
			Globals.selectedItem == 11 ||
			Globals.selectedItem == 12 ||
			Globals.selectedItem == 13 ||
			Globals.selectedItem == 14 ||
			Globals.selectedItem == 15 ||
			Globals.selectedItem == 16 ||
			Globals.selectedItem == 17 ||
			Globals.selectedItem == 18 ||
			Globals.selectedItem == 19 ||
			Globals.selectedItem == 22
		){
			GameScript.StartEventMode(
					"text このアイテムは錬金できませんね@ sakura_niga"
			);
		
		}else if(Globals.flags["itemIn"]){
			if(
				Globals.flags["item8Use"] &&
				Globals.flags["item9Use"] &&
				Globals.flags["item10Use"] &&
				!Globals.flags["item20Use"] &&
				!Globals.flags["item21Use"]
			){
				GameScript.StartEventMode(
					"text まだ火力が足りないみたいです@ sakura_niga"
				);
			}else{
				GameScript.StartEventMode(
					"text まだアイテムが足りないみたいです@ sakura_niga"
				);
			}
		}else if(!Globals.flags["fireplaceText"]){
			GameScript.StartEventMode(
					"text これは！錬金釜ですね@ sakura_odoroki",
					"text ここに2つ以上の特定のアイテムを入れれば@ sakura_odoroki",
					"text 別のアイテムを作れちゃう優れ物です！@ sakura_warai",
					"flag fireplaceText true"
			);
		}else if(!Globals.flags["item7Use_Fire"]){
			GameScript.StartEventMode(
				"text まだ火力が足りないみたいです@ sakura_naki"
			);
		}else{
			GameScript.StartEventMode(
				"text 錬金釜って便利ですね@ sakura_hohoemi"
			);
		}
	}
	
	
	/// <summary>
	/// Taps on the smoke give out two results in turn. The first tap gives item 11 and adds
	/// parcent4. Once item11Get is set, a tap gives item 22 and adds parcent2. Each result needs a
	/// free inventory slot.
	/// </summary>
	public static void OnClickDetail_KeyRibbonGet(){
		if(!Globals.flags["item11Get"]){
			if(!Globals.flags["itemAll"]){
				GameScript.GetItem(11);
				Globals.flags["item11Get"] = true;
				ChangeImagesByFlag();
				ImageUtils.ChangeSprite(LS.Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_11");
				LS.Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/special", 1, 1f);
				GameScript.StartEventMode(
					"text 錬金成功です！@ sakura_warai",
					"changeimagesbyflag()"
				);
				Globals.count["parcentage"] += GameScript.parcent4;
				GameScript.ParcentageImage();
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "6");
			}else{
				GameScript.StartEventMode(
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
				);
			}
		}else if(!Globals.flags["itemAll"]){
			GameScript.GetItem(22);
			Globals.flags["item22Get"] = true;			
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(LS.Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_22");
			LS.Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/special", 1, 1f);
			GameScript.StartEventMode(
					"text ドラゴンの角笛、完成です！@ sakura_ikari",
					"changeimagesbyflag()"
			);
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "11");
		}else{
			GameScript.StartEventMode(
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
			);
		}
	}
	
	/// <summary>
	/// Uses up item 12. Setting item12Use advances the wine bottle to stage 2, removes the cork
	/// image and enables MoonGet.
	/// </summary>
	public static void OnClickDetail_SwordUse(){
		if(Globals.selectedItem == 12){
			GameScript.LostItem(12);
			Globals.flags["item12Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/uncork", 1, 1f);
			GameScript.StartEventMode(
				"text 丁度いい形してました♪@ sakura_warai"
			);
		}else{
			GameScript.StartEventMode(
				"text コルクを取るような道具は無いかな？@ sakura_komari"
			);
		}
	}
	
	/// <summary>
	/// Does nothing at all until item12Use is set. After that it gives item 13 if the inventory is
	/// not full.
	/// </summary>
	public static void OnClickDetail_MoonGet(){
		if(Globals.flags["item12Use"]){
			if(!Globals.flags["itemAll"]){
				GameScript.GetItem(13);
				Globals.flags["item13Get"] = true;
				ChangeImagesByFlag();
				ImageUtils.ChangeSprite(LS.Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_13");
				LS.Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get", 1, 1f);
				GameScript.StartEventMode(
						"text 変な形した紙ですね…@ sakura_niga",
						"changeimagesbyflag()"
				);
				Globals.count["parcentage"] += GameScript.parcent2;
				GameScript.ParcentageImage();
			}else{
				GameScript.StartEventMode(
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
				);
			}
		}
	}
	
	/// <summary>
	/// The bottle open handlers do not check the selected item; they set the open flag, refresh and
	/// play the sound. Calling one again sets the same flag again.
	/// </summary>
	public static void OnClickDetail_Bottle1Open(){
		Globals.flags["bottle1Open"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/bottle_open", 1, 1f);
	}
	public static void OnClickDetail_Bottle2Open(){
		Globals.flags["bottle2Open"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/bottle_open", 1, 1f);
	}
	public static void OnClickDetail_Bottle3Open(){
		Globals.flags["bottle3Open"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/bottle_open", 1, 1f);
	}
	
	/// <summary>
	/// Each red dye use sets its bottle's flag and adds one to the redDye counter shared by the
	/// three bottles. Item 15 is removed only when the counter equals 4.
	/// </summary>
	public static void OnClickDetail_RedDyeUse_Bottle1(){
		if (Globals.selectedItem == 15){
			Globals.count["redDye"]++;
			Globals.flags["item15Use_Bottle1"] = true;
			if (Globals.count["redDye"] == 4){
				GameScript.LostItem(15);
			}
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/water_drop", 1, 1f);
		}else{
			GameScript.StartEventMode(
				"text 白色の液体が入っています@ sakura_hohoemi"
			);
		}
	}
	/// <summary>
	/// Same as bottle 1, but for bottle 2's flag and message, using the same redDye counter.
	/// </summary>
	public static void OnClickDetail_RedDyeUse_Bottle2(){
		if (Globals.selectedItem == 15){
			Globals.count["redDye"]++;
			Globals.flags["item15Use_Bottle2"] = true;
			if (Globals.count["redDye"] == 4){
				GameScript.LostItem(15);
			}
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/water_drop", 1, 1f);
		}else{
			GameScript.StartEventMode(
				"text 黄色の液体が入っています@ sakura_hohoemi"
			);
		}
	}
	/// <summary>
	/// Same as bottle 1, but for bottle 3. Its flag also turns bottle_in32 on, which is the crystal
	/// target.
	/// </summary>
	public static void OnClickDetail_RedDyeUse_Bottle3(){
		if (Globals.selectedItem == 15){
			Globals.count["redDye"]++;
			Globals.flags["item15Use_Bottle3"] = true;
			if (Globals.count["redDye"] == 4){
				GameScript.LostItem(15);
			}
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/water_drop", 1, 1f);
		}else{
			GameScript.StartEventMode(
				"text 青色の液体が入っています@ sakura_hohoemi"
			);
		}
	}
	
	/// <summary>
	/// Trades item 16 for item 17 when the inventory is not full, setting item16Use and item17Get.
	/// Item 17 is then used on the skull in OnClickDetail_SkullMove.
	/// </summary>
	public static void OnClickDetail_CrystalUse(){
		if (Globals.selectedItem == 16){
			if(!Globals.flags["itemAll"]){
				GameScript.LostItem(16);
				Globals.flags["item16Use"] = true;
				GameScript.GetItem(17);
				Globals.flags["item17Get"] = true;
				ChangeImagesByFlag();
				ImageUtils.ChangeSprite(LS.Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_17");
				LS.Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get", 1, 1f);
				GameScript.StartEventMode(
					"text 水晶が紫色に染まりました！@ sakura_odoroki",
					"changeimagesbyflag()"
				);
				Globals.count["parcentage"] += GameScript.parcent2;
				GameScript.ParcentageImage();
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "9");
			}else{
				GameScript.StartEventMode(
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
				);
			}
		}else{
			GameScript.StartEventMode(
				"text 紫色の液体が入っています@ sakura_hohoemi"
			);
		}
	}
	/// <summary>
	/// skull3 gives item 18 once. Setting item18Get also removes bottle_other from both views, and
	/// after that taps do nothing.
	/// </summary>
	public static void OnClickDetail_HolyWaterGet(){
		if(!Globals.flags["item18Get"]){
			if(!Globals.flags["itemAll"]){
				GameScript.GetItem(18);
				Globals.flags["item18Get"] = true;
				ChangeImagesByFlag();
				ImageUtils.ChangeSprite(LS.Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_18");
				LS.Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get", 1, 1f);
				GameScript.StartEventMode(
						"text これは聖水ですね…@ sakura_niga",
						"changeimagesbyflag()"
				);
				Globals.count["parcentage"] += GameScript.parcent2;
				GameScript.ParcentageImage();
			}else{
				GameScript.StartEventMode(
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
				);
			}
		}
	}
	
	
	
	
}
