using UnityEngine;

/// <summary>
/// What the instruments, the radio and the controls read from any of the planes.
/// </summary>
public class BasicPlane : MonoBehaviour {

	public float speed;
	public bool isLanded;

	public float ALFA_ATTACT_ANGLE_WING_NORMAL;
	public float ALFA_ATTACT_ANGLE_MAX;
	public float ALFA_ATTACT_ANGLE_DECOLAGEM;
	public float MASS;
	public float WING_AREA;
	public float SPEED_TAKE_OFF;
	public float SPEED_MAX;
	public float COEFICIENTE_ARRASTO;
	public float TRUST_ENGINE;
	public int NUMBER_OF_ENGINES;
	public float NEGATIVE_L;

	public virtual void setPotencia(float percent){
	}

	public virtual void setTorque(Vector3 joystick){
	}

	public virtual int getSpeed(){
		return (int) speed;
	}
}
