/*
 * Shows one hint, chosen by HintList.hintNumber. Initialize caches the screen's children by name
 * in GO and binds its four buttons, so it must run before DisplayHint reads GO. DisplayHint
 * refreshes the coin counters and leaves only the Hint layout active. It then loads the hint image
 * and picks one of two detail buttons from a per-hint flag that HintPop sets after a purchase.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Hint {

    public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

    public static void Initialize() {
        GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Hint"]);
        // The back arrow hands ad placement to the game screen before hiding the Hint layout.
        ClickEvent.SetOnClickEvent (GO["hint_back_arrow"], () => {
            GameScript.SetAdPosition();
            Control.subLayouts["Hint"].SetActive(false);
        });
        ClickEvent.SetOnClickEvent (GO["hint_back_list"], () => {
            HintList.DisplayHintList ();
        });
        ClickEvent.SetOnClickEvent (GO["hint_more_hint_before"], () => {
            // A balance below coinUseHintMore, the price of a detailed hint, leads to the offer wall
            // prompt.
            if (HintPop.coinCount < HintPop.coinUseHintMore) HintPop.DisplayCoinGet_HintMore ();
            else HintPop.DisplayCoinUse_HintMore ();
            HintPop.SetAdPosition();
        });
        ClickEvent.SetOnClickEvent (GO["hint_more_hint_after"], () => {
            HintMore.SetAdPosition();
            HintMore.DisplayMoreHint ();
        });
    }

    public static void DisplayHint() {
        SetAdPosition();

        HintPop.NowPoint ();

        Control.subLayouts ["HintList"].SetActive (false);
        Control.subLayouts ["HintMore"].SetActive (false);
        Control.subLayouts ["Hint"].SetActive (true);

        // テキスト表示
        ImageUtils.ChangeSprite (GO ["hint_text"], "hint_"+HintList.hintNumber);
        // より詳しく表示
        if (!Globals.coinFlags ["coinUse_HintMore" + HintList.hintNumber]) {
            // For hintNumber 3 the key is coinUse_HintMore3. While it is false the purchase button
            // slides in; once it is true, the button that opens the detailed hint slides in
            // instead.
            GameScript.ObjectMoveIn(GO["hint_more_hint_before"]);
            GameScript.ObjectMoveOut(GO["hint_more_hint_after"]);
        } else {
            GameScript.ObjectMoveOut(GO["hint_more_hint_before"]);
            GameScript.ObjectMoveIn(GO["hint_more_hint_after"]);
        }

        // 画面表示時にanalytics送信
        if (Globals.analytics ["hint"+HintList.hintNumber] == false) {
            // The flag limits this to one event per hint for as long as it stays set.
            dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "hint", "" + HintList.hintNumber);
            Globals.analytics ["hint"+HintList.hintNumber] = true;
        }
    }

    public static void SetAdPosition() {
        AdManager adManager = AdManager.GetInstance ();
        // Hiding every ad first keeps ads from the previous screen off this one.
        adManager.HideAll ();
        adManager.ShowSelect(new string[]{"NendIconAd_bottom","DornetroBannerAd"});
        adManager.Get ("NendIconAd_bottom").Move (0, -362);
        adManager.Get ("DornetroBannerAd").Move (0, -504);
    }
}
