using UnityEngine;

public class ZoomButtons : ACT_BUTTON {
	
	public GameObject terrain;
	public float increment;
	public KeepScale waypoint;
	private float multiplier;
	
	public override void init() {
		// Keeps the x to y scale ratio fixed while zooming.
		multiplier		= terrain.transform.localScale.x/terrain.transform.localScale.y;
		// Applies one increment as soon as the button is initialised.
		onBegan();
	}
	
	
	public override void onBegan() {
		// Zooming out stops once x scale plus increment would reach 1 or less. Zooming in stops
		// once x scale plus increment would reach 6 or more, so x scale stays between 1 and 6.
		if(terrain.transform.localScale.x+increment <= 1 && increment < 0) return;
		if(terrain.transform.localScale.x+increment >= 6 && increment > 0) return;
		
		terrain.transform.localScale					= new Vector3(terrain.transform.localScale.x+increment,terrain.transform.localScale.y+increment/multiplier,terrain.transform.localScale.z);
		
		waypoint.updateScale();
	}
	
	public override void onMoving() {
		
	}
	
	public override void onEnded() {
		
	}
}
