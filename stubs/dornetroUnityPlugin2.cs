// Stand-in for the maker's native Android plugin: analytics events, the interstitial ad and the
// offer wall are only printed. The offer wall credits nothing.
using UnityEngine;

public class dornetroUnityPlugin2 {
	public static void sendGoogleAnalyticsEvent(string category, string action, string label) {
		Debug.Log("analytics " + category + " " + action + " " + label);
	}

	public static void showNendInterstitialAd() {
		Debug.Log("interstitial ad shown");
	}

	public static void launchOfferWall_metaps() {
		Debug.Log("offer wall opened");
	}
}
