using UnityEngine;

/// <summary>
/// Holds a tunable force value; nothing in this class reads it.
/// </summary>
public class Motor : MonoBehaviour {
	
	/// <summary>
	/// Public so it can be set per object in the Inspector.
	/// </summary>
	public float force=100;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate(){
	}
	
}
