/*
 * Button that unpauses, stores 0 under TELA_MENU and loads the MainMenu scene through
 * LoadingScene.
 */
using UnityEngine;

public class ACT_Mainmenu : ACT_BUTTON {
	
	public override void init() {}
	
	public override void onBegan() {
		// Time.timeScale persists across scene loads, so unpausing first keeps the menu from
		// starting frozen.
		ACT_Pause.setPause(false);
		PlayerPrefs.SetInt("TELA_MENU",0);
		loadMainMenu();
	}
	
	public override void onMoving() {}
	
	public override void onEnded() {}

	public static void loadMainMenu() {
		LoadingScene.SceneToLoad = "MainMenu";
		Application.LoadLevel("LoadingScene");
	}	
}
