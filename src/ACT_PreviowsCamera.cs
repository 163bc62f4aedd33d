/*
 * Steps the CameraChangeController on cameraChangeController back to its previous camera once per
 * touch; pressed blocks repeats until onEnded resets it.
 */
using UnityEngine;

public class ACT_PreviowsCamera : ACT_BUTTON
{	
	bool pressed = false;
	
	public GameObject cameraChangeController;
	
	private CameraChangeController controller;
		
	public override void init(){
		controller = (CameraChangeController)cameraChangeController.GetComponent ("CameraChangeController");
		pressed = false;
	}
	
	public override void onBegan(){
		
		if(!pressed){
			pressed = true;
			controller.previows();
		}
	}
	
	public override void onMoving(){
		
	}
	
	public override void onEnded(){
		pressed = false;
	}
}
