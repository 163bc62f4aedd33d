/*
 * Raises AirplaneControls.calibrationY by 0.1 once per touch; pressed blocks repeats until onEnded
 * resets it.
 */
using UnityEngine;

public class ACT_CALIB_Y: ACT_BUTTON {

	bool pressed = false;
	
	
	public override void init(){
	
	}
	
	public override void onBegan(){
		if(!pressed){
			pressed = true;
			AirplaneControls.calibrationY += 0.1f;
		}
	}
	
	public override void onMoving(){
	
	}
	
	public override void onEnded(){
		pressed = false;
	}
}
