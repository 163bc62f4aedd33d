/*
 * Shows or hides every object in hudItems together and stores that state in isActive.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour {
	
	public GameObject[] hudItems; 
	
	public bool isActive = true;
	
	void Start () {

	}
	
	public void setObjectsActive(bool active) {
		foreach(GameObject item in hudItems) {
			item.SetActive(active);
		}
		isActive = active;
	}
}
