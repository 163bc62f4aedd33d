/*
 * Lets the editor switch between two cameras: whenever cameraActive changes, both are disabled,
 * the chosen one is enabled and the HUD object is toggled; during play the object destroys itself.
 */
using UnityEngine;

[ExecuteInEditMode]

public class MenuEditMode : MonoBehaviour {
	
	public int 		cameraActive;
	
	public Camera globalCamera;	
	public Camera hudCamera;
	
	private GameObject hud;
	
	private int lastCameraActive;
	
	void Start () {
	
	}
	
	void Update () {
		handleCameras();
		
		if(Application.isPlaying) {
			Destroy(gameObject);
		}
		
	}
	
	void handleCameras() {
		
		// lastCameraActive starts at 0, so a value of 0 does nothing until it changes.
		if(cameraActive != lastCameraActive) {
			
			hud = GameObject.FindGameObjectWithTag("HUD");
			
			globalCamera.enabled = false;
			hudCamera.enabled = false;
			
			switch (cameraActive) {
			case 0:
				globalCamera.enabled = true;
				break;
			case 1:
				hudCamera.enabled = true;
				break;
			default:
				Debug.LogError("Valor da camera invalido, valor permitido entre 0 e 1");
				break;
			}
			
			// Hack para corrigir o bug do HUD, forçando redraw
			hud.SetActive(false);
			hud.SetActive(true);
			
			lastCameraActive = cameraActive;
		}
	}

}
