/*
 * Tracks the player's coin balance on a point server and drives the coin popup. Initialize builds
 * appUUID, the id every server call passes, and binds the popup's buttons, so it has to run before
 * any load, spend or display call. LoadFromServer is the one place the cached balance changes.
 * UseCoin and UPCoin first change the balance on the server and then reload it, and each flow ends
 * in exactly one of its success or failure callbacks. The Display methods show one of seven child
 * panels, and the ConnectConf methods open the next screen only after the balance has loaded,
 * otherwise showing TitlePop.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class HintPop {
    /// <summary>
    /// Shared server helper, fetched once when the class is first used and reused by every load,
    /// add and spend request.
    /// </summary>
    static LinkBlastPointServerUtils pointUtils = LinkBlastPointServerUtils.GetInstance();
    public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

    /******************/
    /*  Coin関連の宣言  */
    /******************/
    private static int coinCount_private = 0;
    /// <summary>
    /// Reads the cached balance. LoadFromServer sets it to the server value on success and to 0 on
    /// failure, and nothing else in this class changes it.
    /// </summary>
    public static int coinCount { get{return coinCount_private;} set {}}       // appUUIDに紐づいたコイン枚数を格納
    public static int coinGet = 1;             // 初回のコイン獲得枚数
    public static int coinUseHint = 1;         // Hintをみる際に使用するコイン枚数
    public static int coinUseHintMore = 3;     // HintMoreをみる際に使用するコイン枚数
    /// <summary>
    /// Filled by CoinRest as hintCoinRest_default minus the collected hint coin count, e.g. 8 - 5 =
    /// 3.
    /// </summary>
    public static int hintCoinRest = 0;            // Hintの残りコイン枚数
    public static int hintCoinRest_default = 8;    // デフォルトのHintコイン枚数
    static string appUUID = string.Empty;

    public static void Initialize() {
        // Empty until the first Initialize, so this check keeps later Initialize calls from
        // rebuilding it. The id joins the library's UUID and app id with an underscore.
        if (appUUID == string.Empty) {
            appUUID = com.dornetro.unityLibraries.LS.Globals.UUID + "_" + com.dornetro.unityLibraries.LS.Globals.dornetroAppId;
        }
        GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["HintPop"]);

        // コイン獲得
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet/hint_popup_yes"), () => {
            // Both coin-get panels answer yes by opening the offer wall, and they leave the popup
            // open.
            MainScript.launchOfferWall_metaps();
        });
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet/hint_popup_no"), () => {
            // The no buttons close the popup and restore the ad layout of the screen beneath it.
            // Panels reached from the hint list restore HintList placement, and the detailed-hint
            // panels restore Hint placement.
            HintList.SetAdPosition();
            Control.subLayouts["HintPop"].SetActive (false);
        });
        // もっとコイン獲得
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet/hint_popup_yes"), () => {
            MainScript.launchOfferWall_metaps();
        });
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet/hint_popup_no"), () => {
            Hint.SetAdPosition();
            Control.subLayouts["HintPop"].SetActive (false);
        });

        // コイン消費
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse/hint_popup_yes"), () => {
            // Spends coinUseHint coins under the tag hint. The unlock flag is set before
            // DisplayHintList so the redrawn list already sees the hint as bought. Any failure, on
            // the spend or on the reload after it, closes the popup and shows TitlePop without
            // setting the flag.
            UseCoin(coinUseHint, "hint", () => {
                Globals.coinFlags["coinUse_Hint" + HintList.hintNumber] = true;
                HintList.DisplayHintList ();
                Control.subLayouts ["HintPop"].SetActive (false);
            }, () => {
                Control.subLayouts ["HintPop"].SetActive (false);
                Control.subLayouts["TitlePop"].SetActive(true);
            });
        });
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse/hint_popup_no"), () => {
            HintList.SetAdPosition();
            Control.subLayouts["HintPop"].SetActive (false);
        });
        // より詳しくコイン消費
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse/hint_popup_yes"), () => {
            // Same flow for the detailed hint at coinUseHintMore coins. Hint.DisplayHint reads
            // coinUse_HintMore plus the hint number to pick its button, so the flag must be
            // written before that call.
            UseCoin(coinUseHintMore, "hintMore", () => {
                Globals.coinFlags["coinUse_HintMore" + HintList.hintNumber] = true;
                Hint.DisplayHint();
                Control.subLayouts["HintPop"].SetActive (false);
            }, () => {
                Control.subLayouts ["HintPop"].SetActive (false);
                Control.subLayouts["TitlePop"].SetActive(true);
            });
        });
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse/hint_popup_no"), () => {
            Hint.SetAdPosition();
            Control.subLayouts["HintPop"].SetActive (false);
        });

        // 閉じるボタン
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest/hint_popup_batsu"), () => {
            // The rest, complete and none panels each close back to the hint list's ad layout.
            HintList.SetAdPosition();
            Control.subLayouts["HintPop"].SetActive (false);
        });
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp/hint_popup_batsu"), () => {
            HintList.SetAdPosition();
            Control.subLayouts["HintPop"].SetActive (false);
        });
        ClickEvent.SetOnClickEvent (Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone/hint_popup_batsu"), () => {
            HintList.SetAdPosition();
            Control.subLayouts["HintPop"].SetActive (false);
        });
    }

    // コイン獲得Hint
    public static void DisplayCoinGet_Hint() {
        // Each Display method turns on exactly one of the seven panels and turns the other six
        // off, then shows the popup and its ad, so no panel left on by an earlier call stays
        // visible. The paths are looked up under the HintPop layout on every call.
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (true);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);

        Control.subLayouts["HintPop"].SetActive (true);
        SetAdPosition();
    }
    // コイン獲得HintMore
    public static void DisplayCoinGet_HintMore() {
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (true);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);

        Control.subLayouts["HintPop"].SetActive (true);
        SetAdPosition();
    }

    // コイン消費Hint
    public static void DisplayCoinUse_Hint() {
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (true);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);

        Control.subLayouts["HintPop"].SetActive (true);
        SetAdPosition();
    }
    // コイン消費HintMore
    public static void DisplayCoinUse_HintMore() {
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (true);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);

        Control.subLayouts["HintPop"].SetActive (true);
        SetAdPosition();
    }

    // コイン残り表示
    public static void DisplayCoinRest() {
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (true);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);

        Control.subLayouts["HintPop"].SetActive (true);
        // Redrawn each time the panel opens, so the digits match the hint coin count at that
        // moment.
        CoinRest();
        SetAdPosition();
    }

    // コイン完成
    public static void DisplayCoinComp() {
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (true);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (false);

        Control.subLayouts["HintPop"].SetActive (true);
        SetAdPosition();
    }

    // コイン完成ゼロ
    public static void DisplayCoinNone() {
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinGet").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintMoreCoinUse").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinComp").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest").gameObject.SetActive (false);
        Control.subLayouts ["HintPop"].transform.Find ("hintCoinNone").gameObject.SetActive (true);

        Control.subLayouts["HintPop"].SetActive (true);
        SetAdPosition();
    }

    // コイン完成まで
    public static void CoinRest() {
        // With the default of 8 and a stored hintCoin count of 5 this gives 3, which is drawn into
        // the two digit images number1 and number2.
        hintCoinRest = hintCoinRest_default - Globals.coinCount ["hintCoin"];   // Hintコインの残り
        ImageUtils.SetImageNumbers (hintCoinRest, new Transform[] {
            Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest/restCoin/number1"),
            Control.subLayouts ["HintPop"].transform.Find ("hintCoinRest/restCoin/number2")
        });
    }

    // サーバから取り出す処理
    public static void LoadFromServer(System.Action successAction, System.Action failedAction) {
        // A result of -1 counts as a failed load, and the balance is then reset to 0 rather than
        // left at its last value. The callback runs after the call returns, so callers already see
        // the fresh coinCount inside successAction.
        int point = pointUtils.GetPointByServer(appUUID, 0);
        if (point != -1) {
            coinCount_private = point;
            successAction();
        }else{
            coinCount_private = 0;
            failedAction();
        }
    }

    // サーバに格納
    public static void UPCoin(int upPoint, System.Action successAction, System.Action failedAction){
        // Only PointUpResult.Success reloads the balance. Any other result calls failedAction at
        // once and leaves coinCount as it was.
        LinkBlastPointServerUtils.PointUpResult result = pointUtils.ServerPointUp (upPoint, appUUID);
        switch(result) {
        case LinkBlastPointServerUtils.PointUpResult.Success:
            LoadFromServer(successAction, failedAction);
            break;
        default:
            failedAction();
            break;
        }
    }

    // サーバから減らす処理　コイン必要なページで使用
    public static void UseCoin(int usePoint, string tag, System.Action successAction, System.Action failedAction) {
        var r = new System.Random();
        // Builds a timestamp down to ten-thousandths of a second, plus an underscore and a random
        // value from 0 up to below 1. It is sent with the tag alongside the spend, so two spends
        // in the same instant almost surely carry different strings.
        string now = System.DateTime.Now.ToString("yyyyMMddHHmmss.ffff") + "_" + r.NextDouble();
        bool result = pointUtils.ServerPointUse(appUUID, usePoint, new string[] { tag, now });

        if (result) {
            // A successful spend is followed by a reload so coinCount reflects the deduction, and
            // the reload's own outcome decides which callback runs.
            LoadFromServer(successAction, failedAction);
        } else {
            failedAction();
        }
    }
    // 現在のコイン枚数表示
    public static void NowPoint() {
        LoadFromServer(
            ()=>{
                // The same balance is written to the coin counters of the HintList, Hint, HintMore
                // and HintCoin layouts, so whichever screen is open shows the same number.
                ImageUtils.SetImageNumbers (coinCount, new Transform[] {Control.subLayouts["HintList"].transform.Find("nowPoint/number_1"), Control.subLayouts["HintList"].transform.Find("nowPoint/number_2")});
                ImageUtils.SetImageNumbers (coinCount, new Transform[] {Control.subLayouts["Hint"].transform.Find("nowPoint/number_1"), Control.subLayouts["Hint"].transform.Find("nowPoint/number_2")});
                ImageUtils.SetImageNumbers (coinCount, new Transform[] {Control.subLayouts["HintMore"].transform.Find("nowPoint/number_1"), Control.subLayouts["HintMore"].transform.Find("nowPoint/number_2")});
                ImageUtils.SetImageNumbers (coinCount, new Transform[] {Control.subLayouts["HintCoin"].transform.Find("nowPoint/number_1"), Control.subLayouts["HintCoin"].transform.Find("nowPoint/number_2")});
            },
            ()=>{
                // A failed load shows TitlePop and leaves the counters as they were.
                Control.subLayouts["TitlePop"].SetActive(true);
            }
        );
    }

    // コイン消費設定
    public static void StartConnectConf() {
        // Start, continue and the hint list each proceed only after the balance loads, so the next
        // screen starts with a current coinCount. A failed load shows TitlePop instead.
        LoadFromServer(
            ()=> {
                TitleScript.OnClick_Start();
            },
            ()=>{
                Control.subLayouts["TitlePop"].SetActive(true);
            }
        );
    }
    public static void ContinueConnectConf() {
        LoadFromServer(
            ()=> {
                TitleScript.OnClick_Continue();
            },
            ()=>{
                Control.subLayouts["TitlePop"].SetActive(true);
            }
        );
    }
    public static void HintConnectConf() {
        LoadFromServer(
            ()=> {
                // The list always opens at page 1 when entered this way.
                HintList.page = 1;
                HintList.DisplayHintList ();
            },
            ()=>{
                Control.subLayouts["TitlePop"].SetActive(true);
            }
        );
    }

    // 広告の表示位置設定
    public static void SetAdPosition() {
        AdManager adManager = AdManager.GetInstance ();
        // Hides every ad, then shows and moves only the one ad used while the popup is up.
        adManager.HideAll ();
        adManager.ShowSelect(new string[]{"NendIconAd_bottom"});
        adManager.Get ("NendIconAd_bottom").Move (0, -220);
    }
}
