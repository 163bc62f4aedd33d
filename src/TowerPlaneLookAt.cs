/*
 * Aims a tower camera at the player plane. Once the Player-tagged object is found and smooth is
 * set, every tenth LateUpdate the camera moves to 20 units less on x and 5 units higher than the
 * nearest of six GAME_CONFIG airport positions. Each frame it then looks at the target.
 * changeTarget switches the tracked object.
 */
using UnityEngine;

public class TowerPlaneLookAt : MonoBehaviour {
	
	public float damping = 6.0f;
	public bool smooth = true;
	
	Transform target;

	public Camera camera;

	private int ctd = 0;
	private float dist;
	private int divisao = 10;

	// Use this for initialization
	void Start () {	
		// Freezes rigidbody rotation when a rigidbody is present, so physics does not turn the
		// camera away from its LookAt direction.
		if(GetComponent<Rigidbody>()){
			// disable rigidbody rotation
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	
	}

	void LateUpdate () {
		if (target) {
			if (smooth) {
				ctd++;

				// Airport selection runs only every divisao (10) frames, so the camera can jump
				// between airports at most that often.
				if(ctd % divisao == 0){

					float distSBRJ = Vector3.Distance(GAME_CONFIG.AIRPORT_POS_SBRJ, target.position);
					float distSBGL = Vector3.Distance(GAME_CONFIG.AIRPORT_POS_SBGL, target.position);
					float distSDSK = Vector3.Distance(GAME_CONFIG.AIRPORT_POS_SDSK, target.position);
					float distSDMC = Vector3.Distance(GAME_CONFIG.AIRPORT_POS_SDMC, target.position);
					float distSBJR = Vector3.Distance(GAME_CONFIG.AIRPORT_POS_SBJR, target.position);
					float distSBCB = Vector3.Distance(GAME_CONFIG.AIRPORT_POS_SBCB, target.position);

					float xOffset = 20f;
					float yOffset = 5f;

					// Each test needs a strict minimum, so if two airports tie for nearest, no
					// branch fires and the camera keeps its position.
					if(distSBRJ < distSBGL && distSBRJ < distSDSK &&  distSBRJ < distSDMC &&  distSBRJ < distSBJR &&  distSBRJ < distSBCB ){
						dist = distSBRJ;
						transform.position = new Vector3(GAME_CONFIG.AIRPORT_POS_SBRJ.x - xOffset,GAME_CONFIG.AIRPORT_POS_SBRJ.y + yOffset,GAME_CONFIG.AIRPORT_POS_SBRJ.z);
					} 

					if(distSBGL < distSBRJ && distSBGL < distSDSK &&  distSBGL < distSDMC &&  distSBGL < distSBJR &&  distSBGL < distSBCB ){
						dist = distSBGL;
						transform.position = new Vector3(GAME_CONFIG.AIRPORT_POS_SBGL.x - xOffset,GAME_CONFIG.AIRPORT_POS_SBGL.y + yOffset,GAME_CONFIG.AIRPORT_POS_SBGL.z);
					}

					if(distSDSK < distSBRJ && distSDSK < distSBGL &&  distSDSK < distSDMC &&  distSDSK < distSBJR &&  distSDSK < distSBCB ){
						dist = distSDSK;
						transform.position = new Vector3(GAME_CONFIG.AIRPORT_POS_SDSK.x - xOffset,GAME_CONFIG.AIRPORT_POS_SDSK.y + yOffset,GAME_CONFIG.AIRPORT_POS_SDSK.z);
					} 

					if(distSDMC < distSBRJ && distSDMC < distSBGL &&  distSDMC < distSDSK &&  distSDMC < distSBJR &&  distSDMC < distSBCB ){
						dist = distSDMC;
						transform.position = new Vector3(GAME_CONFIG.AIRPORT_POS_SDMC.x - xOffset,GAME_CONFIG.AIRPORT_POS_SDMC.y + yOffset,GAME_CONFIG.AIRPORT_POS_SDMC.z);
					}

					if(distSBJR < distSBRJ && distSBJR < distSBGL &&  distSBJR < distSDSK &&  distSBJR < distSDMC &&  distSBJR < distSBCB ){
						dist = distSBJR;
						transform.position = new Vector3(GAME_CONFIG.AIRPORT_POS_SBJR.x - xOffset,GAME_CONFIG.AIRPORT_POS_SBJR.y + yOffset,GAME_CONFIG.AIRPORT_POS_SBJR.z);
					}

					if(distSBCB < distSBRJ && distSBCB < distSBGL &&  distSBCB < distSDSK &&  distSBCB < distSDMC &&  distSBCB < distSBJR ){
						dist = distSBCB;
						transform.position = new Vector3(GAME_CONFIG.AIRPORT_POS_SBCB.x - xOffset,GAME_CONFIG.AIRPORT_POS_SBCB.y + yOffset,GAME_CONFIG.AIRPORT_POS_SBCB.z);
					}
				}

				// Look at the target
				transform.LookAt(target);				
			
			}
			else{
				// Just lookat
				transform.LookAt(target);

				
			}
		}
		else{
			// Until a Player-tagged object exists, the camera neither moves nor rotates, and the
			// search repeats every frame.
			GameObject go = GameObject.FindGameObjectWithTag("Player");

		
			if(go!=null){
				target=go.transform;
			}
			
		}
	}
	
	/// <summary>
	/// Replaces the target immediately; the next airport choice measures distances to it.
	/// </summary>
	public void changeTarget(GameObject target_){
		target=target_.transform;
	}
}
