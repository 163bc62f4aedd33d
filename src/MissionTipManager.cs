/*
 * Clears two text lines at start and copies the mission tip lines into them once, on the tenth
 * Update. Later changes to the tip lines are not picked up.
 */
using UnityEngine;

public class MissionTipManager : MonoBehaviour {
	
	public TextMesh line1;
	public TextMesh line2;
	private int ctd 		= 0;
	
	void Start() {	
		line1.text = string.Empty;
		line2.text = string.Empty;
	}
	
	void Update() {
		ctd++;
		if(ctd == 10) {
			line1.text = MISSION_MANAGER.MISSION_TIP_LINE_1;
			line2.text = MISSION_MANAGER.MISSION_TIP_LINE_2;
		}
	}
		
}
