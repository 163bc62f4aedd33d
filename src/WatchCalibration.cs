using UnityEngine;

public class WatchCalibration : MonoBehaviour {

	public TextMesh txtX; 
	public TextMesh txtY;
	public TextMesh txtZ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shows raw values each frame with default float formatting.
		txtX.text = "X: " + AirplaneControls.calibrationX;
		txtY.text = "Y: " + AirplaneControls.calibrationY;
		txtZ.text = "Z: " + AirplaneControls.calibrationZ;
	}
}
