/*
 * Minimap whose player pin stays fixed while the terrain image scrolls under it. On the first
 * frames it finds the Player and adds a red three-point line renderer. Each later frame turns the
 * pin by the Player's yaw, draws the line to the waypoint pin, shifts the terrain against the
 * Player's x and z, and places the waypoint pin from MISSION_MANAGER.posicaoFinal.
 */
using UnityEngine;

public class Minimap : MonoBehaviour {
	
	public GameObject mask;
	public GameObject terrain;
	public GameObject worldMap;
	public GameObject playerPin;
	public GameObject waypointPin;
	public Vector2 offset;
	
	private GameObject airplane;
	
	private float px;
	private float py;
	
	private LineRenderer lineRenderer;
	
	void Start() {
		mask.SetActive(true);
	}
	
	void LateUpdate() {
		if(airplane != null) {
			playerPin.transform.localRotation	= Quaternion.Euler(0,180,airplane.transform.localEulerAngles.y);
			
			// The start takes the waypoint's z, so the whole line lies in one plane; points 1 and
			// 2 coincide.
			lineRenderer.SetPosition(0,new Vector3(playerPin.transform.position.x,playerPin.transform.position.y,waypointPin.transform.position.z));
			lineRenderer.SetPosition(1,waypointPin.transform.position);
			lineRenderer.SetPosition(2,waypointPin.transform.position);
			
			// Shifts scale with terrain zoom. With player x 30564, terrain scale x 2 and offset.x
			// 0, the terrain sits at x = -2.
			terrain.transform.localPosition		= new Vector3((-airplane.transform.localPosition.x/30564*terrain.transform.localScale.x+offset.x*terrain.transform.localScale.x),
												  (airplane.transform.localPosition.z/12762.2f*terrain.transform.localScale.y+offset.y*terrain.transform.localScale.y),
												   terrain.transform.localPosition.z);
			
			waypointPin.transform.localPosition = new Vector3(MISSION_MANAGER.posicaoFinal.x/-30563+offset.x,
															  MISSION_MANAGER.posicaoFinal.z/-12761.2f-offset.y,
															  waypointPin.transform.localPosition.z);
			
			// A zero final position hides the pin, and this class never shows it again.
			if(MISSION_MANAGER.posicaoFinal == Vector3.zero) {
				waypointPin.SetActive(false);
			}
			
		} else {
			airplane 		= GameObject.FindGameObjectWithTag("Player");
			
			if(lineRenderer == null) {
				lineRenderer = gameObject.AddComponent<LineRenderer>();
				lineRenderer.material = new Material (Shader.Find("Diffuse"));
				lineRenderer.material.color	= Color.red;
				lineRenderer.SetColors(Color.red,Color.red);
				// This makes the width 0.1125 at both ends.
				lineRenderer.SetWidth(0.0001125F * 1000, 0.0001125F * 1000);
				lineRenderer.SetVertexCount(3);	
			}
		}
	}
}
