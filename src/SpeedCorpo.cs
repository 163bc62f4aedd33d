/*
 * Debug readout of a rigidbody's z velocity in km/h, with a seconds counter and an acceleration
 * value refreshed once per second.
 */
using UnityEngine;

public class SpeedCorpo : MonoBehaviour {
	
	public TextMesh text;
	public GameObject corpo;
	
	private float acceleration;
	private float updateRate= 1.0F;
	private float lastVelocity;
	private float nextUpdate;
	private int ctd			= 0;
	
	void Start () {
		text.renderer.material.color = Color.black;
	}
	
	void Update () {
		// m/s times 3.6 gives km/h.
		float speed = corpo.rigidbody.velocity.z*3.6F;
		if(Time.time > nextUpdate) {
			// With updateRate 1, both the counter and the acceleration update once per second.
			nextUpdate = Time.time + 1/updateRate;
			ctd++;
			// A z velocity going from 10 to 12 over one period gives 2.00. The text then reads
			// like "5 s  43.20 km/h acc: 2.00 m/s2".
			acceleration 		= (corpo.rigidbody.velocity.z - lastVelocity)/updateRate;
			lastVelocity		= corpo.rigidbody.velocity.z;
		}
		
		string velocity		= string.Format("{0:F2}", speed);	//velocidade (km/h)
		string strAccel 	= string.Format("{0:F2}",acceleration);
		
		text.text = ctd+" s  "+velocity+" km/h"+" acc: "+strAccel+" m/s2";
	}
}
