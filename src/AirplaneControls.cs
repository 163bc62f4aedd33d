using UnityEngine;

/// <summary>
/// Feeds the Player's plane each frame: the device tilt less the calibration, and the lever's
/// throttle.
/// </summary>
public class AirplaneControls : MonoBehaviour {

	public static float calibrationX = 0;
	public static float calibrationY = 0;
	public static float calibrationZ = 0;

	public static float torqueX;

	private BasicPlane player;

	void Update () {
		if(player != null) {
			Vector3 tilt = Input.acceleration;
			Vector3 torque = new Vector3(tilt.x - calibrationX, tilt.y - calibrationY, tilt.z - calibrationZ);

			torqueX = torque.x;

			player.setTorque(torque);
			player.setPotencia(ACT_LEVER.throttle);
		} else {
			GameObject airplane = GameObject.FindGameObjectWithTag("Player");
			if(airplane != null) {
				player = airplane.GetComponent<BasicPlane>();
			}
		}
	}
}
