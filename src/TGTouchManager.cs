/*
 * Publishes one pointer's state and position in static fields each frame: the first touch on
 * Android, otherwise the left mouse button and mouse position.
 */
using UnityEngine;

public class TGTouchManager : MonoBehaviour {
	
	public static float posX;
	public static float posY;
	
	public static Vector3 pos;
	public static Vector3 posDelta;
	
	public static int STATE_BEGAN = 1;
	public static int STATE_MOVING = 2;
	public static int STATE_ENDED = 3;
	public static int state = STATE_ENDED;
	
	private bool mouseMoving = false;
	
	// Use this for initialization
	void Start () {
		pos = new Vector3(0, 0, 0);
		state = STATE_ENDED;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Android with no touches falls through to the mouse branch.
		if(Application.platform == RuntimePlatform.Android && Input.touches.Length > 0) {
			
			Touch touch = Input.touches[0];
			
			if(touch.phase == TouchPhase.Began) {
				state = STATE_BEGAN;
			} else if(touch.phase == TouchPhase.Moved) {
				state = STATE_MOVING;
			} else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				state = STATE_ENDED;
			}
			
			posX = touch.position.x;
			posY = touch.position.y;
			
			pos.x = touch.position.x;
			pos.y = touch.position.y;
			pos.z = 0;
			
		} else {
			
			if(Input.GetMouseButtonDown(0)) {
	
				state = STATE_BEGAN;
				mouseMoving = true;
			
			} else if(Input.GetMouseButtonUp(0)) {
	
				state = STATE_ENDED;
				mouseMoving = false;
			
			} else if(mouseMoving) {
	
				// While held, frames with no press or release report moving even if the mouse is
				// still.
				state = STATE_MOVING;
			
			} 
			
			// Here posX and posY hold the mouse axis movement, not a screen position as on
			// Android.
			posX = Input.GetAxis("Mouse X");
			posY = Input.GetAxis ("Mouse Y");
			
			pos = Input.mousePosition;
			
		}
		
	}
}
