/*
 * Toggles a landing-gear flag and shows the matching up or down indicator object. The first press
 * only finds the player plane. Later presses flip GEAR_UP while the plane is airborne, and the
 * pressed flag, cleared in onEnded, allows one flip per touch.
 */
using UnityEngine;

public class ACT_GEAR : ACT_BUTTON {
	
	public static bool GEAR_UP = false;
	
	private bool pressed = false;
	public GameObject up,dn;
	
	private BasicPlane player;
	
	public override void init() {
		pressed = false;
		// GEAR_UP is static, so this reset is shared by every gear button.
		GEAR_UP = false;
		up.SetActive(GEAR_UP);
		dn.SetActive(!GEAR_UP);
	}
	
	public override void onBegan() {
		
		if(player != null) {
			if(!player.isLanded && !pressed) {
				pressed		= true;
				GEAR_UP 	= !GEAR_UP;
				up.SetActive(GEAR_UP);
				dn.SetActive(!GEAR_UP);
			}
		} else {
			// If no object is tagged Player, the lookup throws and the empty catch swallows it, so
			// the next press tries again.
			try{
				player = (FlyScriptMouse)GameObject.FindGameObjectWithTag("Player").GetComponent("FlyScriptMouse");
				
				if(player == null)
					player = (Airplane)GameObject.FindGameObjectWithTag("Player").GetComponent("Airplane");
	
				if(player == null)
					player = (MoveAirplane)GameObject.FindGameObjectWithTag("Player").GetComponent("MoveAirplane");
				
			} catch {
				
			}
		}
	}
	
	public override void onMoving() {
		
	}
	
	public override void onEnded() {
		pressed		= false;
	}
	
}
