/*
 * Runs the title scenery. Initialize binds start and continue to HintPop's connection checks and
 * lets the error popup close. On entry, continue shows only once GameStarted is set, the back key
 * quits and every ad is hidden. OnClick_Start begins a new play in Game, and OnClick_Continue
 * enters Game with the state as it stands.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class TitleScript : SceneryBase, ISceneryBase {

	public TitleScript(string layoutName) : base(layoutName) {
	}

	public void Initialize () {
		// Both buttons read the coins from the point server first
		ClickEvent.SetOnClickEvent(Find("title_button_start"), () => {
			HintPop.StartConnectConf();
		});
		ClickEvent.SetOnClickEvent(Find("title_button_continue"), () => {
			HintPop.ContinueConnectConf();
		});
		// 通信エラーのポップアップを閉じる
		ClickEvent.SetOnClickEvent(Control.subLayouts["TitlePop"].transform.Find("title_pop_batsu"), () => {
			Control.subLayouts["TitlePop"].SetActive(false);
		});
	}

	public void OnChangeScenery () {
		Find("title_button_continue").SetActive(Globals.flags["GameStarted"]);
		Control.SetBackKeyEvent(() => {
			Application.Quit();
		});
		AdManager.GetInstance().HideAll();
	}

	public void Loop () {
	}

	// はじめから: coins already taken or spent stay so
	public static void OnClick_Start() {
		Globals.ResetGame();
		// ResetGame leaves this GameScript field alone, so the selection frame is put back on the
		// first slot here.
		GameScript.selectItemNum = 0;
		Control.changeSencery("Game");
	}

	// つづきから
	public static void OnClick_Continue() {
		Control.changeSencery("Game");
	}
}
