using UnityEngine;

public class Sustentacao : MonoBehaviour {

	/// <summary>
	/// Applies Airplane.L along local up at this object's position each physics step.
	/// </summary>
	void FixedUpdate (){
		//metodo pra aviao sobe e cair;		
		rigidbody.AddForceAtPosition (transform.up*Airplane.L, transform.position);	
	}
	
}
