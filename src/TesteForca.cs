/*
 * Gives the rigidbody an upward velocity of 1 at start; then each physics step logs the up axis
 * and applies a unit force along it at the object's position.
 */
using UnityEngine;

public class TesteForca : MonoBehaviour {

	public float forceX = 0;
	public float forceY = 0;
	public float forceZ = 0;

	public float x = 0;
	public float y = 0;
	public float z = 0;
		
	// Use this for initialization
	void Start () {
		rigidbody.velocity = new Vector3(0,1,0);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate (){
		Vector3 forwardWorld = transform.TransformDirection(Vector3.forward);
		Vector3 upWorld = transform.TransformDirection(Vector3.up);

		Debug.Log("UP+ " + transform.up);

		Vector3 aiveron = transform.up * 1;
	
		rigidbody.AddForceAtPosition (aiveron, transform.position);	

	}
}
