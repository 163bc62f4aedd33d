using UnityEngine;

/// <summary>
/// Chase camera that trails the target's heading and height with smoothing.
/// </summary>
public class PlaneCameraFollow : MonoBehaviour {
	
	public Transform target;
	
	public float distance=10.0f;
	public float height=5.0f;
	
	public float heightDamping=2.0f;
	public float rotationDamping=3.0f;
	
	// Use this for initialization
	void Start () {
		int plane = PlayerPrefs.GetInt("playerPlane");

		// Index comes from PlayerPrefs "playerPlane"; any other value keeps the Inspector settings
		// and target.
		switch(plane){
			case 0: distance = 1f; height = 0.1f; //Cessna
				target=GameObject.FindGameObjectWithTag("FollowCessna").transform;
				break;
			
			case 1: distance = 5.5f; height = (0.7f); //747
				target=GameObject.FindGameObjectWithTag("FollowBoeing747").transform;
				break;
			
			case 2: distance = 5.5f; height = (1f);
				target=GameObject.FindGameObjectWithTag("FollowBoeing767").transform;
				
			break;
			
			case 3: distance = (5.0f); height = (1f);
				target=GameObject.FindGameObjectWithTag("FollowA340").transform;
				
			break;
			
			case 4: distance = 1.7f; height = (0.4f); //Learjet 45 
				target=GameObject.FindGameObjectWithTag("FollowLearjet45").transform;				
				
				break;			
		}
	}
	
	void LateUpdate(){
		
		if(!target)
			return;
		
		
		// Calcula a rotacao em cima do eixo y
		float wantedRotationAngle=target.eulerAngles.y;
		//Calcula a altura desejada
		float wantedHeight =target.position.y+height;
		//Pega a rotacao atual
		float currentrotationAngle = transform.eulerAngles.y;
		//Pega a altura atual
		float currentheight = transform.position.y;
		
		//Faz uma interpolacao entre rotacao e posicao atual, com rotacao e posicao desejada
		currentrotationAngle = Mathf.LerpAngle(currentrotationAngle,wantedRotationAngle,rotationDamping*Time.deltaTime);
		//Eixo y
		currentheight = Mathf.Lerp(currentheight,wantedHeight,heightDamping*Time.deltaTime);
		
		// Only yaw is used, so the camera never pitches or rolls with the plane.
		Quaternion currentRotation = Quaternion.Euler(0,currentrotationAngle,0);
		
		//Altera posicao da camera para do player
		transform.position = target.position;
		//Subtrai a distancia desejada para posicao da camera
		transform.position -= currentRotation*Vector3.forward*distance;
		// Height comes from the smoothed value, not the target's own height.
		transform.position = new Vector3(transform.position.x,currentheight,transform.position.z);
		
		//Faz camera olhar para ponto do target
		transform.LookAt(target);
		
		
		
	}
}
