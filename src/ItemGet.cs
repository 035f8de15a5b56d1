/*
 * Drives the item detail popup. Initialize caches the popup's children by name and binds two
 * buttons, so it must run before the popup is used. Closing restarts event mode with a bare text
 * command. Tapping the item reads the id stored in Globals.itemBag at GameScript.selectItemNum and
 * starts event mode with that item's description script.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class ItemGet {

    public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

    public static void Initialize() {
        GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["ItemGet"]);
        ClickEvent.SetOnClickEvent (GO["item_get_batsu"], () => {
            // Closing hands control back to event mode with only the text command, then hides the
            // popup.
            GameScript.StartEventMode("text");
            Control.subLayouts["ItemGet"].SetActive(false);
        });
        ClickEvent.SetOnClickEvent (GO["item"], () => {
            // The bag entry is an item id from 1 to 22, so an entry of 11 runs the case 11 script.
            // Any other value falls to default, which starts nothing and leaves the popup as it
            // is.
            switch (Globals.itemBag[GameScript.selectItemNum]) {
            case 1:
                // Each script is the text command, then the message, then a second token after '@
                // ' that differs between items. A message may contain a '\n' line break.
                GameScript.StartEventMode("text 銅のメダルです@ sakura_hohoemi");
                break;
            case 2:
                GameScript.StartEventMode("text 銀のメダルです@ sakura_hohoemi");
                break;
            case 3:
                GameScript.StartEventMode("text 金のメダルです@ sakura_hohoemi");
                break;
            case 4:
                GameScript.StartEventMode("text 火打ち水晶です。\n火をつける事ができます@ sakura_warai");
                break;
            case 5:
                GameScript.StartEventMode("text 時のかけらです。\nやわらかい鉱石です@ sakura_hohoemi");
                break;
            case 6:
                GameScript.StartEventMode("text 時戻しの粉です。\n物の時間を戻す事ができます@ sakura_warai");
                break;
            case 7:
                GameScript.StartEventMode("text 風の精のふいごです。\nすっごい風がでます@ sakura_hohoemi");
                break;
            case 8:
                GameScript.StartEventMode("text 修道女の包帯です。\n壊した物を直す事ができます@ sakura_warai");
                break;
            case 9:
                GameScript.StartEventMode("text 変な金属片です@ sakura_niga");
                break;
            // Ids 9 and 10 run the same script.
            case 10:
                GameScript.StartEventMode("text 変な金属片です@ sakura_niga");
                break;
            case 11:
                GameScript.StartEventMode("text 鍵です@ sakura_hohoemi");
                break;
            case 12:
                GameScript.StartEventMode("text 変な形をした剣です@ sakura_niga");
                break;
            case 13:
                GameScript.StartEventMode("text 変な形をした紙です@ sakura_niga");
                break;
            case 14:
                GameScript.StartEventMode("text アカイロ貝です@ sakura_hohoemi");
                break;
            case 15:
                GameScript.StartEventMode("text 赤い染料です。\n物を染める事ができます@ sakura_warai");
                break;
            case 16:
                GameScript.StartEventMode("text 水晶玉です@ sakura_hohoemi");
                break;
            case 17:
                GameScript.StartEventMode("text 紫色の水晶玉です@ sakura_hohoemi");
                break;
            case 18:
                GameScript.StartEventMode("text 聖水です@ sakura_hohoemi");
                break;
            case 19:
                GameScript.StartEventMode("text 星屑の首飾りです@ sakura_hohoemi");
                break;
            case 20:
                GameScript.StartEventMode("text ドラゴンの角です@ sakura_naki");
                break;
            case 21:
                GameScript.StartEventMode("text 旅芸人の楽譜です@ sakura_hohoemi");
                break;
            case 22:
                GameScript.StartEventMode("text ドラゴンの角笛です@ sakura_warai");
                break;
            default:
                break;
            }
        });
    }
}
