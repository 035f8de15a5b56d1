using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room3 : MonoBehaviour {

	public static Dictionary<string,GameObject> GO = new Dictionary<string,GameObject>();
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;
	public static GameObject detailLayout7;
	public static GameObject detailLayout8;
	public static GameObject detailLayout9;

	public static Dictionary<string,GameObject> GO_detail1 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail2 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail3 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail4 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail5 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail6 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail7 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail8 = new Dictionary<string,GameObject>();
	public static Dictionary<string,GameObject> GO_detail9 = new Dictionary<string,GameObject>();

	public static void Initialize () {
		detailLayout1 = Control.subLayouts ["Room3Detail1"];
		detailLayout2 = Control.subLayouts ["Room3Detail2"];
		detailLayout3 = Control.subLayouts ["Room3Detail3"];
		detailLayout4 = Control.subLayouts ["Room3Detail4"];
		detailLayout5 = Control.subLayouts ["Room3Detail5"];
		detailLayout6 = Control.subLayouts ["Room3Detail6"];
		detailLayout7 = Control.subLayouts ["Room3Detail7"];
		detailLayout8 = Control.subLayouts ["Room3Detail8"];
		detailLayout9 = Control.subLayouts ["Room3Detail9"];
		
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts["Room3"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject (detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject (detailLayout6);
		GO_detail7 = GameObjectUtils.FindAllChildrenGameObject (detailLayout7);
		GO_detail8 = GameObjectUtils.FindAllChildrenGameObject (detailLayout8);
		GO_detail9 = GameObjectUtils.FindAllChildrenGameObject (detailLayout9);
		
		ClickEvent.SetOnClickEvent(GO["hint_coin4"], ()=>{
			HintPop.UPCoin(HintPop.coinGet, ()=>{
				HintCoin4Get();
			},()=>{
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		});
		ClickEvent.SetOnClickEvent(GO_detail7["hint_coin5"],()=>{
			HintPop.UPCoin(HintPop.coinGet, ()=>{
				HintCoin5Get();
			},()=>{
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		});

		ClickEvent.SetOnClickEvent(GO["room3_platform1"],()=>{
			OnClick_PlatformMove();
		});
		ClickEvent.SetOnClickEvent(GO["room3_platform2"],()=>{
			OnClick_PlatformMove();
		});

		ClickEvent.SetOnClickEvent(GO["room3_door1"],()=>{
			OnClick_KeyUse();
		});
		ClickEvent.SetOnClickEvent(GO["room3_door2"],()=>{
			OnClick_MoveRoom5();
		});

		ClickEvent.SetOnClickEvent(GO["room3_desk"],()=>{
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_treasure_box3"],()=>{
			OnClickDetail_PowderBottleUse();
		});
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_mortar1"],()=>{
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(false);
			detailLayout2.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_mortar1"],()=>{
			OnClickDetail_StarUse();
		});

		ClickEvent.SetOnClickEvent(GO["room3_bat"],()=>{
			GameScript.SetDetailModeArrow();
			detailLayout3.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail3["room3detail3_bandage"],()=>{
			OnClickDetail_BandageGet();
		});
		ClickEvent.SetOnClickEvent(GO_detail3["room3detail3_basket1"],()=>{
			GameScript.SetDetailModeArrow();
			detailLayout3.SetActive(false);
			detailLayout4.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail4["room3detail4_key"],()=>{
			OnClickDetail_KeyTopGet();
		});
		ClickEvent.SetOnClickEvent(GO_detail3["room3detail3_basket2"],()=>{
			GameScript.SetDetailModeArrow();
			detailLayout3.SetActive(false);
			detailLayout5.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail5["room3detail5_stone"],()=>{
			OnClickDetail_StoneGet();
		});
		
		for(int i=1; i<=3; i++){
			ClickEvent.SetOnClickEvent(GO["room3_torch_left"+i],()=>{
				if(!Globals.flags["platformMove"]){
					GameScript.StartEventMode ("text 高くて手が届きません@ sakura_komari");
				}else{
					GameScript.SetDetailModeArrow();
					detailLayout6.SetActive(true);
				}
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail6["room3detail6_torch"],()=>{
			OnClickDetail_StoneUse_TorchLeft();
		});
		ClickEvent.SetOnClickEvent(GO_detail6["room3detail6_key"],()=>{
			OnClickDetail_KeyUnderGet();
		});
		
		for(int i=1; i<=2; i++){
			ClickEvent.SetOnClickEvent(GO["room3_torch_right"+i],()=>{
				if(!Globals.flags["platformMove"]){
					GameScript.SetDetailModeArrow();
					detailLayout7.SetActive(true);
				}else{
					GameScript.StartEventMode ("text 高くて手が届きません@ sakura_komari");
				}
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail7["room3detail7_torch"],()=>{
			OnClickDetail_StoneUse_TorchRight();
		});
		
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_treasure_box1"],()=>{
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(false);
			detailLayout8.SetActive(true);
		});
		for(int i=1; i<=3; i++){
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GO_detail8["number"+i_copy],()=>{
				if(!Globals.flags["R3_TreasureBoxQuestClear"]){
					R3_TreasureBoxQuestClickPanel(i_copy);
				}
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail8["room3detail8_button_ok"],()=>{
			if(!Globals.flags["R3_TreasureBoxQuestClear"]){
				R3_TreasureBoxQuestClearJudge();
			}
		});
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_treasure_box2"],()=>{
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(false);
			detailLayout9.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail8["answer_after"],()=>{
			GameScript.SetDetailModeArrow();
			detailLayout8.SetActive(false);
			detailLayout9.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail9["room3detail9_bellows"],()=>{
			OnClickDetail_BellowsGet();
		});
		
		ClickEvent.SetOnClickEvent(GO_detail6["room3detail6_fire"],()=>{
			GameScript.StartEventMode ("text 勢いよく燃えていますが、それだけのようです@ sakura_ikari");
		});
		ClickEvent.SetOnClickEvent(GO_detail7["room3detail7_fire"],()=>{
			GameScript.StartEventMode ("text 勢いよく燃えていますが、それだけのようです@ sakura_ikari");
		});
		ClickEvent.SetOnClickEvent(GO_detail5["room3detail5_basket"],()=>{
			if(!Globals.flags["item4Get"]){
				return;
			}
			GameScript.StartEventMode ("text もう、何もないみたいです@ sakura_hohoemi");
		});
		ClickEvent.SetOnClickEvent(GO_detail4["room3detail4_basket"],()=>{
			if(!Globals.flags["item9Get"]){
				return;
			}
			GameScript.StartEventMode ("text もう、何もないみたいです@ sakura_hohoemi");
		});
		
	}
	
	public static void OnChangeRoom(){
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		detailLayout6.SetActive(false);
		detailLayout7.SetActive(false);
		detailLayout8.SetActive(false);
		detailLayout9.SetActive(false);
		
		R3_TreasureBoxQuestResetPanel();
		GameScript.SetRoomRightOnlyModeArrow();
		ChangeImagesByFlag ();
	}
	
	void Loop(){
	}

	public static void ChangeImagesByFlag(){

		if(!Globals.coinFlags["hintCoin4Get"])
		{
			GO["hint_coin4"].transform.localPosition = new Vector3(290f,265);
		}
		else
		{
			GO["hint_coin4"].transform.localPosition = new Vector3(1500f,0);
		}
		if(!Globals.flags["item4Use_TorchRight"])
		{
			GO_detail7["hint_coin5"].transform.localPosition = new Vector3(1500f,0);
		}
		else if(!Globals.coinFlags["hintCoin5Get"])
		{
			GO_detail7["hint_coin5"].transform.localPosition = new Vector3(0,60);
		}
		else
		{
			GO_detail7["hint_coin5"].transform.localPosition = new Vector3(1500f,0);
		}
		
		if(!Globals.flags["item11Use"])
		{
			GameScript.ObjectMoveIn(GO["room3_door1"]);
			GameScript.ObjectMoveOut(GO["room3_door2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room3_door1"]);
			GameScript.ObjectMoveIn(GO["room3_door2"]);
		}
		
		if(!Globals.flags["platformMove"]){
			GameScript.ObjectMoveIn(GO["room3_platform1"]);
			GameScript.ObjectMoveOut(GO["room3_platform2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_platform1"]);
			GameScript.ObjectMoveIn(GO["room3_platform2"]);
		}
		
		if(!Globals.flags["item5Use"]){
			GameScript.ObjectMoveIn(GO["room3_bottle1"]);
			GameScript.ObjectMoveOut(GO["room3_bottle2"]);
			GameScript.ObjectMoveOut(GO["room3_bottle3"]);
		}else if(!Globals.flags["item15Get"]){
			GameScript.ObjectMoveOut(GO["room3_bottle1"]);
			GameScript.ObjectMoveIn(GO["room3_bottle2"]);
			GameScript.ObjectMoveOut(GO["room3_bottle3"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_bottle1"]);
			GameScript.ObjectMoveOut(GO["room3_bottle2"]);
			GameScript.ObjectMoveIn(GO["room3_bottle3"]);
		}

		if(!Globals.flags["item8Get"]){
			GameScript.ObjectMoveIn(GO["room3_bandage"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_bandage"]);
		}
		if(!Globals.flags["item4Use_TorchLeft"]){
			GameScript.ObjectMoveIn(GO["room3_torch_left1"]);
			GameScript.ObjectMoveOut(GO["room3_torch_left2"]);
			GameScript.ObjectMoveOut(GO["room3_torch_left3"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_torch_left1"]);
			if(!Globals.flags["item10Get"]){
				GameScript.ObjectMoveIn(GO["room3_torch_left2"]);
				GameScript.ObjectMoveOut(GO["room3_torch_left3"]);
			}else{
				GameScript.ObjectMoveOut(GO["room3_torch_left2"]);
				GameScript.ObjectMoveIn(GO["room3_torch_left3"]);
			}
		}
		if(!Globals.flags["item4Use_TorchRight"]){
			GameScript.ObjectMoveIn(GO["room3_torch_right1"]);
			GameScript.ObjectMoveOut(GO["room3_torch_right2"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_torch_right1"]);
			GameScript.ObjectMoveIn(GO["room3_torch_right2"]);
		}

		if(!Globals.flags["item6Use"]){
			GameScript.ObjectMoveOut(GO["room3_treasure_box1"]);
			GameScript.ObjectMoveOut(GO["room3_treasure_box2"]);
			GameScript.ObjectMoveIn(GO["room3_treasure_box3"]);
		}else if(!Globals.flags["R3_TreasureBoxQuestClear"]){
			GameScript.ObjectMoveIn(GO["room3_treasure_box1"]);
			GameScript.ObjectMoveOut(GO["room3_treasure_box2"]);
			GameScript.ObjectMoveOut(GO["room3_treasure_box3"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_treasure_box1"]);
			GameScript.ObjectMoveIn(GO["room3_treasure_box2"]);
			GameScript.ObjectMoveOut(GO["room3_treasure_box3"]);
		}
		
		if(!Globals.flags["item5Use"]){
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_bottle1"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_bottle2"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_bottle3"]);
		}else if(!Globals.flags["item15Get"]){
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_bottle1"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_bottle2"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_bottle3"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_bottle1"]);
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_bottle2"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_bottle3"]);
		}
		
		if(!Globals.flags["item6Use"]){
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_treasure_box1"]);
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_treasure_box2"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_treasure_box3"]);
		}else if(!Globals.flags["R3_TreasureBoxQuestClear"]){
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_treasure_box1"]);
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_treasure_box2"]);
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_treasure_box3"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_treasure_box1"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_treasure_box2"]);
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_treasure_box3"]);
		}
		
		if(!Globals.flags["item8Get"]){
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_bandage"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_bandage"]);
		}
		if(!Globals.flags["item9Get"]){
			GameScript.ObjectMoveIn(GO_detail4["room3detail4_key"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_key"]);
		}
		if(!Globals.flags["item4Get"]){
			GameScript.ObjectMoveIn(GO_detail5["room3detail5_stone"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail5["room3detail5_stone"]);
		}
		if(!Globals.flags["item10Get"]){
			GameScript.ObjectMoveIn(GO_detail6["room3detail6_key"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_key"]);
		}
		if(!Globals.flags["item4Use_TorchLeft"]){
			GameScript.ObjectMoveOut(GO_detail6["room3detail6_fire"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail6["room3detail6_fire"]);
		}
		if(!Globals.flags["item4Use_TorchRight"]){
			GameScript.ObjectMoveOut(GO_detail7["room3detail7_fire"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail7["room3detail7_fire"]);
		}

		if(!Globals.flags["item6Use"]){
			GameScript.ObjectMoveIn(GO_detail8["room3detail8_flower1"]);
			GameScript.ObjectMoveOut(GO_detail8["room3detail8_flower2"]);
			GameScript.ObjectMoveIn(GO_detail8["room3detail8_panel1"]);
			GameScript.ObjectMoveOut(GO_detail8["room3detail8_panel2"]);
			GameScript.ObjectMoveOut(GO_detail8["room3detail8_button_ok"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail8["room3detail8_flower1"]);
			GameScript.ObjectMoveIn(GO_detail8["room3detail8_flower2"]);
			GameScript.ObjectMoveOut(GO_detail8["room3detail8_panel1"]);
			GameScript.ObjectMoveIn(GO_detail8["room3detail8_panel2"]);
			GameScript.ObjectMoveIn(GO_detail8["room3detail8_button_ok"]);
		}
		if(!Globals.flags["R3_TreasureBoxQuestClear"]){
			GameScript.ObjectMoveOut(GO_detail8["answer_after"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail8["answer_after"]);
		}
		if(!Globals.flags["item7Get"]){
			GameScript.ObjectMoveIn(GO_detail9["room3detail9_bellows"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail9["room3detail9_bellows"]);
		}
	}

	// ヒントコイン入手
	public static void HintCoin4Get(){
		Globals.coinFlags["hintCoin4Get"] = true;
		Globals.coinCount["hintCoin"]++;
		
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_100");
		Control.subLayouts ["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin",1,1f);
		GameScript.StartEventMode ("textonly ヒントコインを入手しました@");
		ChangeImagesByFlag();

		#if UNITY_WEBGL
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","4");
		#endif
	}
	public static void HintCoin5Get(){
		Globals.coinFlags["hintCoin5Get"] = true;
		Globals.coinCount["hintCoin"]++;
		
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_100");
		Control.subLayouts ["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin",1,1f);	
		GameScript.StartEventMode ("textonly ヒントコインを入手しました@");
		ChangeImagesByFlag();
		
		#if UNITY_WEBGL
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","5");
		#endif
	}
	
	public static void OnClickDetail_StoneGet(){
	
		if(!Globals.flags["itemAll"] ){
			
			GameScript.GetItem(4);
			Globals.flags["item4Get"] = true;
			ChangeImagesByFlag();
			
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_4");
			Control.subLayouts ["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1f);
			
			GameScript.StartEventMode (new string[]{
				"text これは、火打ち水晶じゃないですか！@ sakura_odoroki",
				"text 火をつけるマジックアイテムです@ sakura_warai",
				"changeimagesbyflag()"
			});
			
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode ("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
		
	}

	public static void OnClick_PlatformMove(){
		
		if(!Globals.flags["platformMove"] ){
			Globals.flags["platformMove"] = true;
		}
		else {
			Globals.flags["platformMove"] = false;
		}
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/wood_down",1,1f);
		
		GameScript.StartEventMode (new string[]{
			"text よいしょっ♪@ sakura_warai"
		});
	}
	
	public static void OnClickDetail_StoneUse_TorchLeft () {
		if (Globals.selectedItem == 4 && !Globals.flags["item4Use_TorchLeft"]){
			Globals.count["stone"]++;
			if(Globals.count["stone"] == 5){
				GameScript.LostItem(4);
			}
			Globals.flags["item4Use_TorchLeft"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/raitar",1,1f);
			
			GameScript.StartEventMode (new string[]{
				"text えいっ♪@ sakura_warai"
			});
			
		}else {
			if(Globals.flags["item4Use_TorchLeft"]){
				return;
			}
			GameScript.StartEventMode (new string[]{
				"text 火が着いてませんね@ sakura_hohoemi"
			});
		}
	}
	public static void OnClickDetail_StoneUse_TorchRight () {
		if (Globals.selectedItem == 4 && !Globals.flags["item4Use_TorchRight"]){
			Globals.count["stone"]++;
			if(Globals.count["stone"] == 5){
				GameScript.LostItem(4);
			}
			
			Globals.flags["item4Use_TorchRight"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/raitar",1,1f);
			
			GameScript.StartEventMode (new string[]{
				"text えいっ♪@ sakura_warai"
			});
			
		}else {
			if(Globals.flags["item4Use_TorchRight"]){
				return;
			}
			GameScript.StartEventMode (new string[]{
				"text 火が着いてませんね@ sakura_hohoemi"
			});
		}
	}
	
	public static void OnClickDetail_StarUse(){
		if (Globals.selectedItem == 5){
			if(!Globals.flags["itemAll"]){
				GameScript.LostItem(5);
				Globals.flags["item5Use"] = true;
				
				GameScript.GetItem(6);
				Globals.flags["item6Get"] = true;
				ChangeImagesByFlag();
				
				ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_6");
				Control.subLayouts ["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/stone_break",1,1f);
				
				GameScript.StartEventMode (new string[]{
					"text 時のかけらを砕くと、\n時戻しの粉になるって授業でならいました！@ sakura_warai",
					"text 確か物の時間を\n少し前まで戻す物だったような…@ sakura_niga",
					"changeimagesbyflag()"
				});
				
				Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent6;
				GameScript.ParcentageImage();
			}else{
				GameScript.StartEventMode ("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			}
		}else if (Globals.selectedItem == 14){
			if(!Globals.flags["itemAll"]){
				GameScript.LostItem(14);
				Globals.flags["item14Use"] = true;
				
				GameScript.GetItem(15);
				Globals.flags["item15Get"] = true;
				ChangeImagesByFlag();
				
				ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_15");
				Control.subLayouts ["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/stone_break",1,1f);
				
				GameScript.StartEventMode (new string[]{
					"text 赤い染料ができあがりました@ sakura_warai",
					"changeimagesbyflag()"
				});
				Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
				GameScript.ParcentageImage();
			}else{
				GameScript.StartEventMode ("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			}
		}else {
			GameScript.StartEventMode (new string[]{
				"text 何をすり潰すんだろう？@ sakura_ikari"
			});
		}
	}	
	
	public static void OnClickDetail_PowderBottleUse () {
		if (Globals.selectedItem == 6){
			GameScript.LostItem(6);
			Globals.flags["item6Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/flash",1,1f);
			
			GameScript.StartEventMode (new string[]{
				"text やったー、ピカピカな状態に戻りました！@ sakura_ikari",
				"text 勉強もたまには役にたちますね♪@ sakura_warai"
			});
			
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent4;
			GameScript.ParcentageImage();
			#if UNITY_WEBGL
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","3");
			#endif
		}else{
			GameScript.StartEventMode (new string[]{
				"text 錆びついて開けれません…何が入ってたんだろう？@ sakura_komari"
			});
		}
		
	}	
	
	public static void OnClickDetail_BellowsGet(){
		
		if(!Globals.flags["itemAll"] ){
			GameScript.GetItem(7);
			Globals.flags["item7Get"] = true;
			ChangeImagesByFlag();
			
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_7");
			Control.subLayouts ["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1f);
			
			GameScript.StartEventMode (new string[]{
				"text 風の精のふいごです！すっごい風がでるんです@ sakura_warai",
				"changeimagesbyflag()"
			});
			
			
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode ("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
		
	}	
	
	public static void OnClickDetail_BandageGet(){
		
		if(!Globals.flags["itemAll"] ){
			GameScript.GetItem(8);
			Globals.flags["item8Get"] = true;
			ChangeImagesByFlag();
			
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_8");
			Control.subLayouts ["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1f);
			
			GameScript.StartEventMode (new string[]{
				"text 修道女の包帯ですね@ sakura_warai",
				"text 壊れた物を直すレアアイテムです！\nとりあえず没収します♪@ sakura_warai",
				"changeimagesbyflag()"
			});
			
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode ("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
		
	}	
	
	public static void OnClickDetail_KeyTopGet(){
		
		if(!Globals.flags["itemAll"] ){
			GameScript.GetItem(9);
			Globals.flags["item9Get"] = true;
			
			ChangeImagesByFlag();
			
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_9");
			Control.subLayouts ["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1f);
			GameScript.StartEventMode (new string[]{
				"text よくわからない金属を発見しました…@ sakura_niga",
				"changeimagesbyflag()"
			});
			
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode ("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
		
	}	
	
	public static void OnClickDetail_KeyUnderGet(){
		
		if(!Globals.flags["itemAll"] ){
			GameScript.GetItem(10);
			Globals.flags["item10Get"] = true;
			ChangeImagesByFlag();
			
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"),"item_get_10");
			Control.subLayouts ["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1f);
			GameScript.StartEventMode (new string[]{
				"text これは、何に使うのでしょうか？@ sakura_niga",
				"changeimagesbyflag()"
			});
			
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent4;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode ("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
		
	}
	
	public static void OnClick_KeyUse () {
		if (Globals.selectedItem == 11){
			GameScript.LostItem(11);
			Globals.flags["item11Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open",1,1f);
			
			GameScript.StartEventMode (new string[]{
				"text これで開きました♪@ sakura_warai",
				"text この先にドラゴンがいるのでしょうか？@ sakura_ikari"
			});
			
		}else {
			GameScript.StartEventMode (new string[]{
				"text 鍵がかかってるみたいです@ sakura_komari"
			});
		}
	}

	public static void OnClick_MoveRoom5 () {
		Globals.nowArea = 3;
		Globals.nowRoom = 5;
		GameScript.ChangeTexture();
		GameScript.SetActiveRoomLayout ();
		ChangeImagesByFlag();
		GameScript.BlackOut();

	}
	
	public static int[] panel = new int[4];
	
	public static void R3_TreasureBoxQuestResetPanel(){
		if(!Globals.flags["R3_TreasureBoxQuestClear"]){
			panel[1] = 0;
			panel[2] = 0;
			panel[3] = 0;
			R3_TreasureBoxQuestSetPanelImage();
		}else{
			panel[1] = 4;
			panel[2] = 2;
			panel[3] = 6;
			R3_TreasureBoxQuestSetPanelImage();
		}
	}
	public static void R3_TreasureBoxQuestClickPanel(int panelNumber){
		if(!Globals.flags["R3_TreasureBoxQuestClear"] && Globals.flags["item6Use"]){
			panel[panelNumber]++;
			if(panel[panelNumber] > 9){
				panel[panelNumber] = 0;
			}
			R3_TreasureBoxQuestSetPanelImage();
			Sound.PlaySE("Sound/put_hi",1,1f);
		}else{
			OnClickDetail_PowderBottleUse();
		}
	}
	public static void R3_TreasureBoxQuestSetPanelImage(){
		ImageUtils.ChangeSprite (GO_detail8["number1"],"room3detail8_number"+panel[1]);
		ImageUtils.ChangeSprite (GO_detail8["number2"],"room3detail8_number"+panel[2]);
		ImageUtils.ChangeSprite (GO_detail8["number3"],"room3detail8_number"+panel[3]);
	}
	public static void R3_TreasureBoxQuestClearJudge(){
		if(panel[1] == 4 && panel[2] == 2 && panel[3] == 6){
			Globals.flags["R3_TreasureBoxQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open",1,1f);
			GameScript.StartEventMode (new string[]{
				"text 鍵が開いたみたいです♪@ sakura_warai"
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.parcent2;
			GameScript.ParcentageImage();
			#if UNITY_WEBGL
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","4");
			#endif
		}else{
			R3_TreasureBoxQuestResetPanel();
		}
	}
}
