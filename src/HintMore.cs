/*
 * Drives the further-hint screen, which shows extra text for the hint chosen in HintList.
 * Initialize caches the screen's objects and wires its three buttons, and DisplayMoreHint swaps
 * the hint screen for this one.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class HintMore {
	#region メンバ変数宣言
	/// <summary>
	/// ヒント以降を作成した時に作成したゲームオブジェクトを格納
	/// 引数に対応した名前のゲームオブジェクトを返す
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	#endregion

	public static void Initialize () {
		
		// ゲームオブジェクトを格納
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["HintMore"]);

		// ヒント以降_戻るボタンイベントハンドラ
		ClickEvent.SetOnClickEvent(GO["hint_back_arrow"], () => {
			GameScript.SetAdPosition();
			Control.subLayouts["HintMore"].SetActive(false);
		});
		
		// ヒント以降_ヒント一覧に戻るボタンイベントハンドラ
		ClickEvent.SetOnClickEvent(GO["hint_back_list"], () => {
			HintList.DisplayHintList();
		});
		// ヒント以降_ヒントページに戻るボタンイベントハンドラ
		ClickEvent.SetOnClickEvent(GO["hint_back_hint"], () => {
			Hint.SetAdPosition();
			Hint.DisplayHint();
		});
	}

	/// <summary>
	/// ヒント以降を表示する
	/// </summary>
	public static void DisplayMoreHint(){

		SetAdPosition();
		HintPop.NowPoint();
		Control.subLayouts["Hint"].SetActive(false);
		Control.subLayouts["HintMore"].SetActive(true);
		// The sprite name follows HintList.hintNumber, e.g. hint 7 loads more_hint_7.
		ImageUtils.ChangeSprite(GO["more_hint_text"], "more_hint_" + HintList.hintNumber);

		// Google Analytics counting
		if(!Globals.analytics["hintMore" + HintList.hintNumber]){
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","hintMore", "" + HintList.hintNumber);
			Globals.analytics["hintMore" + HintList.hintNumber] = true;
		}
	}
	public static void SetAdPosition(){
		AdManager manager = AdManager.GetInstance();
		manager.HideAll();
		// Shows only these two ad units and places them at y -362 and -504.
		manager.ShowSelect(new string[]{"NendIconAd_bottom","DornetroBannerAd"});
		manager.Get("NendIconAd_bottom").Move(0, -362);
		manager.Get("DornetroBannerAd").Move(0, -504);
	}
}
