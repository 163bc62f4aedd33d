using UnityEngine;
// Useage: add this code to Camera
// Find: How to fit the screen in different aspect ratio http://forum.unity3d.com/threads/78644-How-to-fit-screen-for-different-aspect-ration
public class CameraResize : MonoBehaviour
{	
	public Camera cam;
	public float cameraSize = 5;
	
	void Start()
	{
		// Scales the size relative to a 16:9 screen. For example, a 4:3 screen gives 5 × 1.778 /
		// 1.333, which is about 6.67.
		cameraSize *= (16.0F/9.0F) / ((float)Screen.width / Screen.height);

		cam.orthographicSize = cameraSize;
	}
}
