/*
 * A draggable throttle lever that moves along local Y between -0.7 and 1.3. init picks the lever
 * and panel materials from MISSION_MANAGER.plane and places the lever at the mission's initial
 * throttle. The static throttle field is the lever's shared output, a 0–1 fraction of that travel,
 * written both by dragging and by changeThrottlePosition.
 */
using UnityEngine;

public class ACT_LEVER : ACT_BUTTON {

	public Material monoEngine;
	public Material doubleEngine;
	public Material fourEngine;

	public Material monoEngineLever;
	public Material doubleEngineLever;
	public Material fourEngineLever;

	public GameObject obj;
	public GameObject objLever;



	private float clickY;
	private float posYInit;

	private float maxY = 1.3f;
	
	private float minYReverse = -0.7f;

	public static float throttle;

	// Use this for initialization
	public override void init () {
		throttle = 0;
		changeThrottlePosition(MISSION_MANAGER.INITIAL_THROTTLE);

				// Plane 0 gets the single-engine materials, 2 and 4 the twin-engine ones, and 1
				// and 3 the four-engine ones; any other value leaves the materials unchanged.
				switch(MISSION_MANAGER.plane){
		case 0: 
			obj.renderer.material = monoEngine;
			objLever.renderer.material = monoEngineLever;

			break;
		case 2:
		case 4:
			obj.renderer.material = doubleEngine;
			objLever.renderer.material = doubleEngineLever;
			break;
			
		case 1:
		case 3:
			obj.renderer.material = fourEngine;
			objLever.renderer.material = fourEngineLever;

			break;
		}

	}



	public override void onBegan(){
		posYInit = transform.localPosition.y;
		clickY = TGTouchManager.pos.y;
	}
	
	public override void onMoving(){	

		// Each screen unit of drag moves the lever 0.025 local units from where it sat when the
		// touch began.
		float posY = posYInit + (TGTouchManager.pos.y - clickY) * 0.025f;

		posY = posY < minYReverse ? minYReverse : posY > maxY ? maxY : posY;

		float modY = maxY - minYReverse; 

		float modYmin = posY + -1 * minYReverse;

		// Position maps linearly to throttle, e.g. posY 0.3 gives (0.3 + 0.7) / 2.0 = 0.5; the
		// clamp above keeps this within 0–1.
		throttle = modYmin/modY;

		this.transform.localPosition = new Vector3(transform.localPosition.x,posY,transform.localPosition.z);				
	}
	
	public override void onEnded(){
	}

	

	public void changeThrottlePosition(float percent){
		float modY = maxY - minYReverse; 
		float posY = minYReverse + modY * percent;
		posY = posY < minYReverse ? minYReverse : posY > maxY ? maxY : posY;
		
		this.transform.localPosition = new Vector3(transform.localPosition.x,posY,transform.localPosition.z);				
		throttle = percent;

	}
}
