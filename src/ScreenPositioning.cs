/*
 * On Start, pins this transform to the chosen screen position of cam; if cam is missing, it logs a
 * warning and leaves the transform as it is.
 */
using UnityEngine;
using ScreenPlacement;

public class ScreenPositioning : MonoBehaviour {
	public ScreenPosition position;
	public Camera cam;
	
	void Start() {
	
		if(cam != null) {
			transform.ScreenPlacement(position,cam);
		} else {
			Debug.LogWarning("WARNING: The variable cam of 'ScreenPositioning' has not been assigned.");
		}
	}

}
