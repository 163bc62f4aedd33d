/*
 * Pause button whose init copies its objects into static fields so that the static setPause can be
 * called from other buttons. setPause freezes or restores time and audio, shows the fade overlay,
 * hides the pause and camera buttons, and hides the ad banner while paused.
 */
using UnityEngine;

public class ACT_Pause : ACT_BUTTON {
	
	public static bool isPaused = false;
	public static GameObject btnPause;
	public static GameObject objFade;
	
	public GameObject obj;
	public Camera cam;
	public GameObject cameraBtn;
	private static GameObject cameraBtnS;
	private static GameObject fbBtnS;
	
	public override void init() {
		cameraBtnS = cameraBtn;
		btnPause = gameObject;
		objFade = obj;
	}
	
	public override void onBegan() {
		setPause(true);
	}
	
	public override void onMoving() {}
	
	public override void onEnded() {}
	
	/// <summary>
	/// Needs init to have run first, since every object it touches comes from the static fields
	/// init sets.
	/// </summary>
	public static void setPause(bool pause) {
		if(pause) {
			AdController.HideBanner();
		} else {
			AdController.ShowBanner();
		}
		AudioListener.pause = pause;
		// With timeScale 0, Time.deltaTime is 0, so anything driven by it stops moving.
		Time.timeScale = pause ? 0 : 1;
		isPaused = pause;
		objFade.SetActive(pause);
		btnPause.renderer.enabled		= !pause;
		cameraBtnS.SetActive(!pause);
	}
}
