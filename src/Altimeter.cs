/*
 * Shows the player plane's height in metres and feet on a TextMesh, scaling each Unity unit by 5
 * and showing anything below 1 m as 0. Until a plane is found, it searches the Player-tagged
 * object for one of three plane components.
 */
using UnityEngine;

public class Altimeter : MonoBehaviour {

	public TextMesh text;

	private BasicPlane player;

	// Update is called once per frame
	void Update () {
	
		
		if(player != null){

			float posY = this.player.transform.position.y;
		
			posY = posY * 5; //Conversao, 1meter unity = 5m reai
			posY = posY < 1 ? 0 : posY;
		
			string stringPos = string.Format("{0:F1}", posY) + " m | " + string.Format("{0:F1}", (posY * 3.281f)) + " ft";
		
			text.text = stringPos;
		}
		else {
			try{
				player = (FlyScriptMouse)GameObject.FindGameObjectWithTag("Player").GetComponent("FlyScriptMouse");
				
				if(player == null){
					player = (Airplane)GameObject.FindGameObjectWithTag("Player").GetComponent("Airplane");
				}	
				
				if(player == null){
					player = (MoveAirplane)GameObject.FindGameObjectWithTag("Player").GetComponent("MoveAirplane");
				}				
			} catch { }
		}	
	}
}
