/*
 * Scales a panel to the full width of an orthographic camera's view, keeping cockpitSize's
 * proportions, then pins it to the chosen screen position.
 */
using UnityEngine;
using ScreenPlacement;

public class PositioningCockpit : MonoBehaviour {
	public Vector2 cockpitSize;
	public ScreenPosition position	= ScreenPosition.LowerRight;
	public Vector2 Scale16x9;
	public Camera cam;
	public GameObject panel;
	
	void Start () {
		float aspectRatio		= cockpitSize.x/cockpitSize.y;
		
		float height 			= cam.orthographicSize * 2.0f;
		float width 			= height * Screen.width / Screen.height;
		
		// With cockpitSize (1024, 256) and a view width of 17.78, scale is about 0.0174 and the
		// panel height about 4.44.
		float scale				= width/cockpitSize.x;
		panel.transform.localScale	= new Vector3(width,cockpitSize.y*scale,1);
		
		panel.transform.ScreenPlacement(position,cam);
	}
}
