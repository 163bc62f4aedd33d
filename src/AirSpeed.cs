/*
 * Drives an airspeed dial and a five-digit readout from the Player's MoveAirplane. Until a
 * Player-tagged object is found it searches each frame. Once SPEED_MAX is positive, it labels the
 * dial marks once, then turns the needle and updates the text every frame.
 */
using UnityEngine;

public class AirSpeed : MonoBehaviour
{
	public Transform ponteiro1;
	public TextMesh airspeed;
	public Camera cam;
	public TextMesh[] SpeedIndicators;
    public int[] IndicatorAngles;
	
	private int ialt;
	public float multiplier		= 1F;
	private MoveAirplane moveAirplane;
	private GameObject aviao;
	private float speed;
	private float step;
	private float maxSpeed;
	private float angle;
	private bool setIndicators		= false;
	
	void Start ()
	{
	}
	
	void LateUpdate() {
		if(aviao) {
			
			if(moveAirplane.SPEED_MAX > 0) {
				if(!setIndicators) {
					maxSpeed = moveAirplane.SPEED_MAX;
					step = maxSpeed / 7F;
					// Needs at least seven entries in both IndicatorAngles and SpeedIndicators. A
					// mark at angle -125 with maxSpeed 500 reads 125*500/312.5 = 200, and labels
					// of three or more characters get font size 10.
					for(int i = 0; i < 7; i++) {
						float metriza = -IndicatorAngles[i]*(maxSpeed/312.5f);
						SpeedIndicators[i].text = ((int)metriza).ToString();
                        SpeedIndicators[i].fontSize = (SpeedIndicators[i].text.Length >= 3 ? 10 : 14);
					}
					setIndicators = true;
				}
				// A raw speed of 800 maps to maxSpeed. With maxSpeed 400 and raw 400, speed is
				// 200, the angle is 156.25, and the text reads 00200.
				speed = moveAirplane.speed*maxSpeed/800;
				angle = 312.5F/maxSpeed*speed;
				ponteiro1.transform.localRotation	= Quaternion.Euler(0,0,-angle*multiplier);
				ialt = (int)(speed * multiplier);
				airspeed.text						= ialt.ToString("D5");
			}
		} else {
			GameObject[] tgo;
			tgo = GameObject.FindGameObjectsWithTag("Player");
			// If several objects carry the tag, the last one is kept.
			foreach (GameObject go in tgo)
			{
				aviao 			= go;
				moveAirplane 	= (MoveAirplane) go.GetComponent("MoveAirplane");
			}
		}
	}
  
}
