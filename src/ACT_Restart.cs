/*
 * Button that unpauses and reloads the FlightSim scene through LoadingScene, first saving the
 * selected mission under Mission.
 */
using UnityEngine;

public class ACT_Restart : ACT_BUTTON {
	

	public override void init() {}
	
	public override void onBegan() {
		// timeScale persists across scene loads, so unpausing first keeps the reloaded flight from
		// starting frozen.
		ACT_Pause.setPause(false);
		restartLevel();
	}
	
	public override void onMoving() {}
	
	public override void onEnded() {}
	
	public static void restartLevel() {
		PlayerPrefs.SetInt("Mission",BotaoMissionManager.missaoSelecionada);
		LoadingScene.SceneToLoad = "FlightSim";
		Application.LoadLevel("LoadingScene");
	}

}
