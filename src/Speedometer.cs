/*
 * Shows the player's speed from getSpeed with two decimals and " km/h", so 123.456 reads "123.46
 * km/h". It searches for a Player-tagged object each frame until one is found.
 */
using UnityEngine;

public class Speedometer : MonoBehaviour {
	
	private BasicPlane player;
	public TextMesh text;
	
	void Start () {
	
	}
	
	void Update () {
		
		if(player != null) {
			float speed = player.getSpeed();
			string f = string.Format("{0:F2}", speed);
			text.text = f+" km/h";
		} else {
			GameObject airplane = GameObject.FindGameObjectWithTag("Player");
			if(airplane != null) {
				player = (MoveAirplane)airplane.GetComponent("MoveAirplane");
			}
		}
	}
}
