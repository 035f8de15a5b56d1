/*
 * Sets up the clear screen that appears after the game ends. Initialize binds its four buttons
 * once: one returns to Title, one opens the store review page, and two open external links.
 * OnChangeScenery runs on each entry to the screen. It points the back key at Title, places the ad
 * and sends a clear analytics event.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class ClearScript : SceneryBase, ISceneryBase {
	/// <summary>
	/// This tag is inserted three times into the "more" link's referrer query, as source, medium
	/// and content. It is static, so changing it affects every later click.
	/// </summary>
	public static string clearTargetPackage_AnalyticsTag = "castlePrincess_Clear";

	public ClearScript(string layoutName) : base(layoutName) {
	}

	// Use this for initialization
	public void Initialize ()
    {
        ClickEvent.SetOnClickEvent(Find("clear_button_top"), () => {
			Control.changeSencery("Title");
		});

        ClickEvent.SetOnClickEvent(Find("clear_button_review"), () => {
			// The market: scheme opens the store page for the package id held in Globals.
			Application.OpenURL("market://details?id=" + com.dornetro.unityLibraries.LS.Globals.androidPackage);
		});

        ClickEvent.SetOnClickEvent(Find("clear_button_more"), () => {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.moneyFarm&referrer=utm_source%3D" + clearTargetPackage_AnalyticsTag + "%26utm_medium%3D" + clearTargetPackage_AnalyticsTag + "%26utm_content%3D" + clearTargetPackage_AnalyticsTag);
		});

        ClickEvent.SetOnClickEvent(Find("clear_button_next"), () => {
        Application.OpenURL("http://moe.dornetro.example/category.html?category=escape");
		});

	}
	
	public void OnChangeScenery () {
        Control.SetBackKeyEvent(() => {
            Control.changeSencery("Title");
        });

        SetAdPosition();

		//Analytics：クリア画面到達検知
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "clear");
	}

	public void Loop () {
		
	}

    /// <summary>
    /// Asks AdManager to show the ad registered under the given name, then offsets that ad by -336
    /// on y. It is static, so other code can reapply the placement without an instance.
    /// </summary>
    public static void SetAdPosition(){
        AdManager adManager = AdManager.GetInstance ();
        adManager.ShowSelect (new string[]{ "DornetroAd" });
        adManager.Get ("DornetroAd").Move (0, -336);
    }
}
