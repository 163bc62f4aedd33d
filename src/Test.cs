using UnityEngine;

public class Test : MonoBehaviour {
    /// <summary>
    /// Draws three stacked buttons each frame that show an interstitial, show a banner or hide the
    /// banner through AdController's static methods.
    /// </summary>
    void OnGUI() {
        // Show interstitial
        if (GUI.Button(new Rect(10, 10, 240, 80), "Show Interstitial")) {
            AdController.ShowInterstitial();
        }
        // Show banner
        if (GUI.Button(new Rect(10, 100, 240, 80), "Show Banner")) {
            AdController.ShowBanner();
        }
        // Hide banner
        if (GUI.Button(new Rect(10, 190, 240, 80), "Hide Banner")) {
            AdController.HideBanner();
        }
    }
}
