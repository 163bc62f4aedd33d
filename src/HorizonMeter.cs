/*
 * Attitude indicator that searches for the Player each frame until found. It then tilts the
 * inclinometer about x by 270 minus the Player's pitch, and rolls its parent about z by the
 * Player's roll.
 */
using UnityEngine;

public class HorizonMeter : MonoBehaviour {
	
	private GameObject aviao;
	public GameObject inclinometer;
	public Camera cam;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void LateUpdate() {
		if(aviao) {
			// Unity reports Euler angles from 0 to 360, so a pitch of 10 gives 260.
			inclinometer.transform.localRotation		= Quaternion.Euler(270-aviao.transform.localEulerAngles.x,180,0);
			inclinometer.transform.parent.transform.localRotation = Quaternion.Euler(0,0,aviao.transform.localEulerAngles.z);
		} else {
			GameObject[] tgo;
			tgo = GameObject.FindGameObjectsWithTag("Player");
			foreach (GameObject go in tgo)
			{
				aviao = go;
			}
		}
	}
}
