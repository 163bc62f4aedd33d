/*
 * Sets x and y scale to the inverse of the parent's scale divided by size, so the object keeps its
 * world size as the parent scales; a parent x of 2 with size 10 gives 0.05.
 */
using UnityEngine;

public class KeepScale : MonoBehaviour {

	public float size		= 10;
	
	public void updateScale() {
		transform.localScale		= new Vector3(1F/transform.parent.localScale.x/size,1F/transform.parent.localScale.y/size,transform.localScale.z);	
	}
	
}
