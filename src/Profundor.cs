/*
 * Each physics step pushes the plane along its local up axis with a force proportional to
 * AirplaneControls.torqueX and the player's speed, so the elevator's effect grows with speed.
 */
using UnityEngine;

public class Profundor : MonoBehaviour {
	
	private BasicPlane player;
	
	
	
	// Use this for initialization
	void Start () {
		player = (FlyScriptMouse)GameObject.FindGameObjectWithTag("Player").GetComponent("FlyScriptMouse");
		if(player == null){
			player = (Airplane)GameObject.FindGameObjectWithTag("Player").GetComponent("Airplane");
		}
	}
	
	void FixedUpdate (){
		//metodo pra aviao sobe e cair;		
		Vector3 aiveron = transform.up*(AirplaneControls.torqueX)*500* player.speed/10;
		
		rigidbody.AddForceAtPosition (aiveron, transform.position);	
	}
}
