/*
 * Switches the main camera between five views by reparenting it to tagged anchor objects, and
 * hides a dust-storm effect in some views. setup starts a poll that waits for mainCamera, then
 * finds the anchors, HUD, dust storm and player and applies the current view. changeCamera, next,
 * previows, hideHud and the dust handling all rely on those lookups. The cockpit view also shows a
 * per-plane cockpit model and moves its instruments into it.
 */
using UnityEngine;
using CloudSystem;

public class CameraChangeController : MonoBehaviour {

	/// <summary>
	/// These values equal the case labels in changeCamera, and maxCamera counts them.
	/// </summary>
	public static int CAMERA_PLANE 		= 0;
	public static int CAMERA_COCKPIT	= 1;
	public static int CAMERA_WING		= 2;
	public static int CAMERA_TOWER		= 3;
	public static int CAMERA_SEM_PLANE	= 4;
	
	private int indiceCamera	= 0;
	private int maxCamera		= 5;
	
	private GameObject planeCamera;
	private GameObject cockpitCamera;
	private GameObject wingCamera;
	private GameObject towerCamera;
	private GameObject semPlaneCamera;
	private GameObject dustStorm;
	private GameObject hud;
	
	public bool audioEnable				= true;
	public Camera HUDCamera;
	public Camera mainCamera;
	public Camera sceneCamera;
	public GameObject cockpitCessna;
	public GameObject cockpitBoeing747;
	public GameObject cockpitBoeing767;
	public GameObject cockpitA320;
	public GameObject cockpitLearjet;
	
	public GameObject missionTip;
	public GameObject gearAndThrottle;
	
	private MoveAirplane airplane;
	private int ctd							= 0;
	
	private GameObject cockpit;
	
	private bool setCockpitPosition			= false;
	
	/// <summary>
	/// Set in Awake, so sharedInstance returns the most recently awakened controller.
	/// </summary>
	private static CameraChangeController instance;

	private int count = 0;
	
	// Awake is called when the script instance is being loaded.
    void Awake() {
        instance = this;
    }
	
	void Start () {
		InvokeRepeating("cameraCheck",0.5f,0.5f);
	}
	
	public static CameraChangeController sharedInstance() {
		return instance;	
	}
	
	/// <summary>
	/// Must be called before changeCamera or hideHud, whose anchor fields stay null until
	/// waitForCamera succeeds.
	/// </summary>
	public void setup() {
		InvokeRepeating("waitForCamera",0.1f,0.1f);
	}
	
	/// <summary>
	/// Repeats every 0.1 s until mainCamera is assigned, then cancels itself, so the lookups and
	/// the first changeCamera run once.
	/// </summary>
	private void waitForCamera() {
		Debug.Log("waitForCamera: " + mainCamera);
		if(mainCamera != null ) {
			CancelInvoke("waitForCamera");	
			
			planeCamera 	= GameObject.FindGameObjectWithTag("PlaneCamera");
			cockpitCamera 	= GameObject.FindGameObjectWithTag("CockpitCamera");
			wingCamera 		= GameObject.FindGameObjectWithTag("WingCamera");
			towerCamera		= GameObject.FindGameObjectWithTag("TowerCamera");
			semPlaneCamera	= GameObject.FindGameObjectWithTag("SemPlaneCamera");
			hud				= GameObject.FindGameObjectWithTag("HUD");
			dustStorm		= GameObject.FindGameObjectWithTag("DustStorm");
			// Expects a Player-tagged object with MoveAirplane; LateUpdate does nothing until this
			// is set.
			airplane 		= (MoveAirplane)GameObject.FindGameObjectWithTag("Player").GetComponent("MoveAirplane");
			
			changeCamera(indiceCamera);
		}	
	}
	
	private void cameraCheck() {
	}
	
	void LateUpdate() {
		
		if(airplane != null) {
			// The effect is off below height 150, on the ground, and in the tower or cockpit view.
			if(airplane.transform.position.y < 150 || airplane.isLanded || indiceCamera == CAMERA_TOWER || indiceCamera == CAMERA_COCKPIT) {
				dustStorm.SetActive(false);
			} else if(QualityController.sharedInstance().graphicLevel == GraphicLevel.LOW || QualityController.sharedInstance().graphicLevel == GraphicLevel.MID) {		
				dustStorm.SetActive(true);		
			}
			
			dustStorm.transform.LookAt(Vector3.forward);
		}
	}

	public void next() {
		// Steps forward, wrapping from 4 to 0; previows mirrors this, wrapping from 0 to 4.
		indiceCamera = indiceCamera + 1 >= maxCamera ? 0 : indiceCamera + 1;
		changeCamera(indiceCamera);
	}	
	
	public void previows() {
		indiceCamera = indiceCamera - 1 < 0 ?  maxCamera - 1 : indiceCamera - 1; 
		changeCamera(indiceCamera);
	}
	/// <summary>
	/// Field of view is reset to 60 on every switch, so the tower view's 15 is undone when the
	/// camera leaves it. Each case reparents mainCamera to an anchor and zeroes its local pose, so
	/// it follows the anchor exactly. The plane, tower and free views first take the wing view's
	/// reset, so leaving the cockpit view for any of them undoes the cockpit layout.
	/// </summary>
	public void changeCamera(int indiceCamera) {
		// The nested call sets the field to 2 and runs the wing case, then the next line
		// overwrites the field with the requested index, which the parameter shadows. So plane,
		// tower and free views keep the wing case's layout: gear and throttle at lower left and
		// the mission tip shown.
		if(indiceCamera != CAMERA_COCKPIT && indiceCamera != CAMERA_WING) changeCamera(CAMERA_WING);
		this.indiceCamera 				= indiceCamera;
		mainCamera.fieldOfView			= 60F;
		sceneCamera.fieldOfView			= 60F;
		
		switch(indiceCamera) {
			
			case 0:
				
				mainCamera.nearClipPlane 		= 0.15F;
				mainCamera.transform.parent 	= planeCamera.transform; 
				mainCamera.transform.localPosition = Vector3.zero;
				mainCamera.transform.localRotation = Quaternion.identity;
				break;	
			
			case 1:
			
				mainCamera.nearClipPlane 		= 0.15F;
				mainCamera.transform.parent = cockpitCamera.transform; 
				mainCamera.transform.localPosition = Vector3.zero;
				mainCamera.transform.localRotation = Quaternion.identity;
			
				// Get plane reference
				int plane = PlayerPrefs.GetInt("playerPlane");
				
				switch(plane) {
					case 0:
						cockpitCessna.SetActive(true);
						cockpit = cockpitCessna.transform.GetChild(0).gameObject;
						break;
					
					case 1:
						cockpitBoeing747.SetActive(true);
						cockpit = cockpitBoeing747.transform.GetChild(0).gameObject;
						break;
					
					case 2:
						cockpitBoeing767.SetActive(true);
						cockpit = cockpitBoeing767.transform.GetChild(0).gameObject;
						break;
					
					case 3:
						cockpitA320.SetActive(true);
						cockpit = cockpitA320.transform.GetChild(0).gameObject;
						break;
					
					case 4:
						cockpitLearjet.SetActive(true);
						cockpit = cockpitLearjet.transform.GetChild(0).gameObject;
						break;
				}
				
				// Every active child of the model's first child must carry
				// CockpitInstrumentPosition, which pulls its instrument into that slot.
				foreach(Transform child in cockpit.transform) {
					if(child.gameObject.activeSelf) {
						CockpitInstrumentPosition cip = (CockpitInstrumentPosition)child.GetComponent("CockpitInstrumentPosition");
						cip.PositionInstruments();
					}
				}
				
				gearAndThrottle.SetActive(true);
				
				// Pinned at upper left with the child moved 2.1 down, mirroring the wing view's
				// lower-left pin with the child moved 2.1 up.
				ScreenPlacement.ScreenPlacementExtension.ScreenPlacement(gearAndThrottle.transform,ScreenPlacement.ScreenPosition.UpperLeft,HUDCamera);
				gearAndThrottle.transform.GetChild(0).localPosition = new Vector3(1.5F,-2.1F,0);
				
				missionTip.SetActive(false);
		
				break;
			
			case 2:
				// Instruments go back only if a cockpit view came before. The other views but the
				// cockpit come through here too, so every way out of the cockpit view resets it.
				if(cockpit != null)
				foreach(Transform child in cockpit.transform) {
					if(child.gameObject.activeSelf) {
						CockpitInstrumentPosition cip = (CockpitInstrumentPosition)child.GetComponent("CockpitInstrumentPosition");
						cip.RestoreInstruments();
					}
				}
				gearAndThrottle.SetActive(true);
				
				ScreenPlacement.ScreenPlacementExtension.ScreenPlacement(gearAndThrottle.transform,ScreenPlacement.ScreenPosition.LowerLeft,HUDCamera);
				gearAndThrottle.transform.GetChild(0).localPosition = new Vector3(1.5F,2.1F,0);
				
				missionTip.SetActive(true);
			
				// Deactivating all five models is what removes the cockpit when leaving the
				// cockpit view.
				cockpitCessna.SetActive(false);
				cockpitBoeing747.SetActive(false);
				cockpitBoeing767.SetActive(false);
				cockpitA320.SetActive(false);
				cockpitLearjet.SetActive(false);
				
				// The wing view clips nearer than the other views' 0.15.
				mainCamera.nearClipPlane 		= 0.01F;
				mainCamera.transform.parent = wingCamera.transform; 
				mainCamera.transform.localPosition = Vector3.zero;
				mainCamera.transform.localRotation = Quaternion.identity;
				break;
			
			case 3:
				mainCamera.nearClipPlane 		= 0.15F;
				mainCamera.fieldOfView			= 15F;
				sceneCamera.fieldOfView			= 15F;
				mainCamera.transform.parent 	= towerCamera.transform; 
				mainCamera.transform.localPosition = Vector3.zero;
				mainCamera.transform.localRotation = Quaternion.identity;
				break;
			
			case 4:
				mainCamera.nearClipPlane 		= 0.15F;
					
				mainCamera.transform.parent = semPlaneCamera.transform; 
				mainCamera.transform.localPosition = Vector3.zero;
				mainCamera.transform.localRotation = Quaternion.identity;
				break;
		}
	}
	
	public void hideHud() {
		hud.SetActive(false);
	}

	/// <summary>
	/// Only the tower view retargets, through the TowerPlaneLookAt on the tower anchor; in any
	/// other view the call is ignored.
	/// </summary>
	public void changeCameraTarget(GameObject target) {
		
		if(indiceCamera == CAMERA_TOWER) {
			TowerPlaneLookAt tw = (TowerPlaneLookAt)towerCamera.GetComponent("TowerPlaneLookAt");
			tw.changeTarget(target);
		}
	}
		
}
