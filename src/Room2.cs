/*
 * Runs the second room of a point-and-click scene. Initialize looks up five detail sub-layouts and
 * the named children of each. It then wires click handlers that either open a layout or call the
 * handlers below. Each handler changes entries in the shared Globals flags and counters and then
 * calls ChangeImagesByFlag, which redraws every toggled object from that state. Initialize must
 * run first, because the redraw and most handlers read the static layouts and dictionaries it
 * fills.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room2 : MonoBehaviour {
	//部屋
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;

	//辞書※初期化必須
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	/// <summary>
	/// Holds one child map per detail layout, numbered to match detailLayout1 to detailLayout5.
	/// </summary>
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();

	/// <summary>
	/// Needs Control.subLayouts to already contain Room2 and Room2Detail1 to 5; a missing key
	/// throws before any click is wired.
	/// </summary>
	public static void Initialize(){
		detailLayout1 = Control.subLayouts["Room2Detail1"];
		detailLayout2 = Control.subLayouts["Room2Detail2"];
		detailLayout3 = Control.subLayouts["Room2Detail3"];
		detailLayout4 = Control.subLayouts["Room2Detail4"];
		detailLayout5 = Control.subLayouts["Room2Detail5"];
		GO            = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room2"]);
		GO_detail1    = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2    = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3    = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4    = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5    = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);

		// Hands UPCoin two callbacks: the first grants the coin through HintCoin3Get, and the
		// second shows the TitlePop layout.
		ClickEvent.SetOnClickEvent(GO_detail3["hint_coin3"] , () => {
			HintPop.UPCoin(HintPop.coinGet, () => {
				HintCoin3Get();
			}, () => {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		}, UIButtonMessage.Trigger.OnClick);

		// Sets the detail-mode arrows before activating the fireplace close-up. The chair handler
		// below follows the same pattern for detail 3.
		ClickEvent.SetOnClickEvent(GO["room2_fireplace"], 			() => {	GameScript.SetDetailModeArrow();	detailLayout1.SetActive(true); });
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_firewood1"], 	() => 
			{OnClickDetail_StoneUse_Firewood();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_picture1"], 	() => 
			{OnClickDetail_MoonUse();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_shellfish"], 	() => 
			{OnClickDetail_ShellfishGet();},UIButtonMessage.Trigger.OnClick);
		// Deactivates detail 1 before activating detail 2, so the two close-ups are not shown
		// together. The embroidery and book handlers swap layouts the same way.
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_bottle"], 	() => {	GameScript.SetDetailModeArrow();	detailLayout1.SetActive(false); detailLayout2.SetActive(true);});
		// Gives each bottle three states held in count bottleN. ChangeImagesByFlag shows only the
		// sprite for the current state, so a click cycles the bottle. For example, bottle10 sets
		// 1, which shows bottle11; that click sets 2, which shows bottle12; clicking that resets
		// it to 0.
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle10"], 	() => {
			OnClickDetail_BottleUp1();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle20"], 	() => {
			OnClickDetail_BottleUp2();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle30"], 	() => {
			OnClickDetail_BottleUp3();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle11"], 	() => {
			OnClickDetail_BottleTurn1();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle21"], 	() => {
			OnClickDetail_BottleTurn2();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle31"], 	() => {
			OnClickDetail_BottleTurn3();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle12"], 	() => {
			OnClickDetail_BottleDown1();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle22"], 	() => {
			OnClickDetail_BottleDown2();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_bottle32"], 	() => {
			OnClickDetail_BottleDown3();},UIButtonMessage.Trigger.OnClick);
		// Makes the bottle_point objects reset their bottle to state 0, just like clicking the
		// tipped sprite. They sit in place only while their bottle is in state 1 or 2.
		ClickEvent.SetOnClickEvent(GO_detail2["bottle_point1"], 	() => {
			OnClickDetail_BottleDown1();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["bottle_point2"], 	() => {
			OnClickDetail_BottleDown2();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["bottle_point3"], 	() => {
			OnClickDetail_BottleDown3();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_coin"], 	() => 
			{OnClickDetail_BronzeMedalGet();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO["room2_chair"], 			() => {	GameScript.SetDetailModeArrow();	detailLayout3.SetActive(true); });
		ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_cushion1"], 	() => 
			{OnClickDetail_CushionMove();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_cushion2"], 	() => 
			{OnClickDetail_CushionMove();},UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_embroidery"], 	() => {	GameScript.SetDetailModeArrow();	detailLayout3.SetActive(false);	detailLayout4.SetActive(true); });
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_book"], 	() => {	GameScript.SetDetailModeArrow();	detailLayout1.SetActive(false);	detailLayout5.SetActive(true); });
		// Only shows a line of text; firewood2 appears once item4Use_Firewood is set.
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_firewood2"], 	() => {	GameScript.StartEventMode(new string[] {"text 部屋が暖かくなっただけのようです…@ sakura_niga"});});
		ClickEvent.SetOnClickEvent(GO_detail4["room2detail4_embroidery"], 	() => {	GameScript.StartEventMode(new string[] {"text 綺麗です。\nお姫様が作った刺繍なのかな？@ sakura_hohoemi"});});
	}

	/// <summary>
	/// Closes every detail layout and clears the cushion and bottle state, so those puzzles restart
	/// each time the room is entered. Item, coin and firewood flags are kept.
	/// </summary>
	public static void OnChangeRoom(){
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		Globals.flags["cushionMove"] = false;
		Globals.count["bottle1"] = 0;
		Globals.count["bottle2"] = 0;
		Globals.count["bottle3"] = 0;
		GameScript.SetRoomLeftOnlyModeArrow();
		ChangeImagesByFlag();
	}
	
	void Loop(){}

	//スクリプト関数
	public static void ChangeImagesByFlag(){
		// Places the hint coin at (-155,180) until it is collected, then at (1500,0).
		if(!Globals.coinFlags["hintCoin3Get"]){
			GO_detail3["hint_coin3"].transform.localPosition = new Vector3(-155f, 180f, 0f);
		}else{
			GO_detail3["hint_coin3"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}
		// Shows the picture in three stages. Picture1 stays until item 13 is used, picture2 stays
		// until item 14 is taken, and picture3 appears after that.
		if(!Globals.flags["item13Use"]){
			GameScript.ObjectMoveIn(GO["room2_picture1"]);
			GameScript.ObjectMoveOut(GO["room2_picture2"]);
			GameScript.ObjectMoveOut(GO["room2_picture3"]);
		}else if(!Globals.flags["item14Get"]){
			GameScript.ObjectMoveOut(GO["room2_picture1"]);
			GameScript.ObjectMoveIn(GO["room2_picture2"]);
			GameScript.ObjectMoveOut(GO["room2_picture3"]);
		}else{
			GameScript.ObjectMoveOut(GO["room2_picture1"]);
			GameScript.ObjectMoveOut(GO["room2_picture2"]);
			GameScript.ObjectMoveIn(GO["room2_picture3"]);
		}
		if(!Globals.flags["item4Use_Firewood"]){
			GameScript.ObjectMoveIn(GO["room2_firewood1"]);
			GameScript.ObjectMoveOut(GO["room2_firewood2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room2_firewood1"]);
			GameScript.ObjectMoveIn(GO["room2_firewood2"]);
		}
		// Mirrors the picture stages in the close-up. The shellfish is present only after item 13
		// is used and before item 14 is taken.
		if(!Globals.flags["item13Use"]){
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_picture1"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_picture2"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_shellfish"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_picture1"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_picture2"]);
			if(!Globals.flags["item14Get"])GameScript.ObjectMoveIn(GO_detail1["room2detail1_shellfish"]);
			else GameScript.ObjectMoveOut(GO_detail1["room2detail1_shellfish"]);
		}
		if(!Globals.flags["item4Use_Firewood"]){
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_firewood1"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_firewood2"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_firewood1"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_firewood2"]);
		}
		// Shows one sprite and places bottle_point1 for each of states 0, 1 and 2. A count outside
		// 0 to 2 matches no branch and leaves the sprites as they were.
		if   (Globals.count["bottle1"] == 0){
			GameScript.ObjectMoveIn(GO_detail2["room2detail2_bottle10"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle11"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle12"]);
			GO_detail2["bottle_point1"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}else if(Globals.count["bottle1"] == 1){
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle10"]);
			GameScript.ObjectMoveIn(GO_detail2["room2detail2_bottle11"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle12"]);
			GO_detail2["bottle_point1"].transform.localPosition = new Vector3(-228f, -134f, 0f);
		}else if(Globals.count["bottle1"] == 2){
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle10"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle11"]);
			GameScript.ObjectMoveIn (GO_detail2["room2detail2_bottle12"]);
			GO_detail2["bottle_point1"].transform.localPosition = new Vector3(-228f, -134f, 0f);
		}
		// Shows the coin only while bottle1 is out of state 0 and item 1 has not been taken. For
		// example, bottle1 = 2 with item1Get false shows it, while bottle1 = 0 hides it whatever
		// the flag.
		if   (Globals.count["bottle1"] == 0){
GameScript.ObjectMoveOut(GO_detail2["room2detail2_coin"]);}else if(!Globals.flags["item1Get"]){
			GameScript.ObjectMoveIn (GO_detail2["room2detail2_coin"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_coin"]);
		}
		if   (Globals.count["bottle2"] == 0){
			GameScript.ObjectMoveIn (GO_detail2["room2detail2_bottle20"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle21"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle22"]);
			GO_detail2["bottle_point2"].transform.localPosition = new Vector3(1500f,0f, 0f);
		}else if(Globals.count["bottle2"] == 1){
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle20"]);
			GameScript.ObjectMoveIn (GO_detail2["room2detail2_bottle21"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle22"]);
			GO_detail2["bottle_point2"].transform.localPosition = new Vector3(0f, -134f, 0f);
		}else if(Globals.count["bottle2"] == 2){
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle20"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle21"]);
			GameScript.ObjectMoveIn (GO_detail2["room2detail2_bottle22"]);
			GO_detail2["bottle_point2"].transform.localPosition = new Vector3(0f, -134f, 0f);
		}
		if   (Globals.count["bottle3"] == 0){
			GameScript.ObjectMoveIn (GO_detail2["room2detail2_bottle30"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle31"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle32"]);
			GO_detail2["bottle_point3"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}else if(Globals.count["bottle3"] == 1){
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle30"]);
			GameScript.ObjectMoveIn (GO_detail2["room2detail2_bottle31"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle32"]);
			GO_detail2["bottle_point3"].transform.localPosition = new Vector3(228f, -134f, 0f);
		}else if(Globals.count["bottle3"] == 2){
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle30"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_bottle31"]);
			GameScript.ObjectMoveIn (GO_detail2["room2detail2_bottle32"]);
			GO_detail2["bottle_point3"].transform.localPosition = new Vector3(228f, -134f, 0f);
		}
		// Reveals the embroidery only while the cushion is moved, which makes it clickable to open
		// detail 4.
		if(!Globals.flags["cushionMove"]){
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_cushion1"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_cushion2"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_embroidery"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_cushion1"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_cushion2"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_embroidery"]);
		}
	}
	
	/// <summary>
	/// Marks the coin as taken before the redraw, so the redraw moves it to the collected position.
	/// The ItemGet overlay is then shown with the coin sprite.
	/// </summary>
	public static void HintCoin3Get(){
		Globals.coinFlags["hintCoin3Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin",1,1);
		GameScript.StartEventMode(new string[]{"textonly ヒントコインを入手しました@"});
		ChangeImagesByFlag();
        // Sends an analytics event through the plugin, with category, action and label strings.
        dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "3");
	}
	/// <summary>
	/// Flips cushionMove on every click; the redraw then swaps cushion1 with cushion2 and the
	/// embroidery.
	/// </summary>
	public static void OnClickDetail_CushionMove(){
		if(!Globals.flags["cushionMove"]){
			Globals.flags["cushionMove"] = true;
		}else{
			Globals.flags["cushionMove"] = false;
		}
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/monooto",1,1);
	}
	
	/// <summary>
	/// Moves a bottle to state 1. This is called from the state-0 sprite.
	/// </summary>
	public static void OnClickDetail_BottleUp1(){
		Globals.count["bottle1"] = 1;
		ChangeImagesByFlag();
	}
	public static void OnClickDetail_BottleUp2(){
		Globals.count["bottle2"] = 1;
		ChangeImagesByFlag();
	}
	public static void OnClickDetail_BottleUp3(){
		Globals.count["bottle3"] = 1;
		ChangeImagesByFlag();
	}
	
	/// <summary>
	/// Moves a bottle to state 2. This is called from the state-1 sprite.
	/// </summary>
	public static void OnClickDetail_BottleTurn1(){
		Globals.count["bottle1"] = 2;
		ChangeImagesByFlag();
	}
	public static void OnClickDetail_BottleTurn2(){
		Globals.count["bottle2"] = 2;
		ChangeImagesByFlag();
	}
	public static void OnClickDetail_BottleTurn3(){
		Globals.count["bottle3"] = 2;
		ChangeImagesByFlag();
	}
	
	/// <summary>
	/// Returns a bottle to state 0. This is called from the state-2 sprite and from that bottle's
	/// point object.
	/// </summary>
	public static void OnClickDetail_BottleDown1(){
		Globals.count["bottle1"] = 0;
		ChangeImagesByFlag();
	}
	public static void OnClickDetail_BottleDown2(){
		Globals.count["bottle2"] = 0;
		ChangeImagesByFlag();
	}
	public static void OnClickDetail_BottleDown3(){
		Globals.count["bottle3"] = 0;
		ChangeImagesByFlag();
	}
	
	/// <summary>
	/// Refuses the pickup while itemAll is set and shows the full-inventory message instead. In
	/// that case the coin stays and nothing else changes.
	/// </summary>
	public static void OnClickDetail_BronzeMedalGet(){
		if(!Globals.flags["itemAll"]) {
			GameScript.GetItem(1);
			Globals.flags["item1Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_1");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1);
			// Passes changeimagesbyflag() as a second entry after the dialogue line in the event
			// command list.
			GameScript.StartEventMode(new string[] {"text 隠しても私には無駄ですよ！@ sakura_ikari","changeimagesbyflag()"});
			// Adds parcent2 to the shared progress counter and then refreshes its display.
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new string[] {"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
		}
	}
	
	/// <summary>
	/// Works only while item 4 is selected. Each use raises count stone, and the item is removed
	/// only when the count reaches exactly 5, so for example the fifth use drops it. Without the
	/// item selected, a hint shows only until the fire is lit, and after that the click does
	/// nothing.
	/// </summary>
	public static void OnClickDetail_StoneUse_Firewood(){
		if(Globals.selectedItem == 4){
			Globals.count["stone"]++;
			if(Globals.count["stone"] == 5){
				GameScript.LostItem(4);
			}
			Globals.flags["item4Use_Firewood"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/raitar",1,1);
			GameScript.StartEventMode(new string[] {"text えいっ♪@ sakura_warai"});
		}else if(Globals.flags["item4Use_Firewood"] == false){
			GameScript.StartEventMode(new string[] {"text 暖炉に火が着いてません@ sakura_komari"});
		}
	}
	
	/// <summary>
	/// Consumes item 13 when it is selected and sets item13Use, which advances the picture to stage
	/// two. Without the item, the text depends on the stage, and after item 14 is taken the click
	/// does nothing.
	/// </summary>
	public static void OnClickDetail_MoonUse(){
		if(Globals.selectedItem == 13){
			GameScript.LostItem(13);
			Globals.flags["item13Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/sea",1,1);
			GameScript.StartEventMode(new string[] {"text 海が!?@ sakura_odoroki"});
			// Adds parcent4 here, while each item pickup adds parcent2.
			Globals.count["parcentage"] += GameScript.parcent4;
			GameScript.ParcentageImage();
		}else if(Globals.flags["item13Use"] == false){
			GameScript.StartEventMode(new string[] {"text 綺麗な絵画ですね@ sakura_hohoemi"});
		}else if(Globals.flags["item14Get"] == false){
			GameScript.StartEventMode(new string[] {"text もう、何もないみたいですね@ sakura_hohoemi"});
		}
	}
	/// <summary>
	/// Can be clicked only while the shellfish is shown, which is between using item 13 and taking
	/// item 14. A full inventory blocks it just as it blocks the medal.
	/// </summary>
	public static void OnClickDetail_ShellfishGet(){
		if(!Globals.flags["itemAll"]) {
			GameScript.GetItem(14);
			Globals.flags["item14Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_14");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1);
			GameScript.StartEventMode(new string[] {"text アカイロ貝を発見です♪@ sakura_warai", "changeimagesbyflag()"});
			Globals.count["parcentage"] += GameScript.parcent2;
			GameScript.ParcentageImage();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "7");
		}else{
			GameScript.StartEventMode(new string[] {"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
		}
	}
}
