// Stand-in for the ad service (the banner and interstitial SDK the game calls): no ads are shown.
// It keeps whether the banner shows and how many interstitials were asked for, and logs each call.
using UnityEngine;

public static class AdController {
	public static bool bannerShowing;
	public static int interstitialsShown;

	public static void ShowBanner() {
		bannerShowing = true;
		Debug.Log("AdController: ShowBanner");
	}

	public static void HideBanner() {
		bannerShowing = false;
		Debug.Log("AdController: HideBanner");
	}

	public static void ShowInterstitial() {
		interstitialsShown++;
		Debug.Log("AdController: ShowInterstitial");
	}
}
