/*
 * Button that resumes play by calling setPause(false) as soon as it is pressed.
 */
using UnityEngine;

public class ACT_Resume : ACT_BUTTON {

	public override void init() {
		
	}
	
	public override void onBegan() {
		ACT_Pause.setPause(false);
	}
	
	public override void onMoving() {
		
	}
	
	public override void onEnded() {
	
	}
}
