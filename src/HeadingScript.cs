/*
 * Turns a heading needle about z by the negative of the Player's yaw plus angleOffset, times
 * multiplier. With yaw 90 and offset 0 it turns -90. It searches for the Player each frame until
 * found.
 */
using UnityEngine;

public class HeadingScript : MonoBehaviour
{
	public Transform ponteiro;
	private GameObject aviao;
	public Camera cam;
	public float multiplier		= 1F;
	public float angleOffset;
	
	void Start ()
	{
	}
	
	void Update() {
		if(aviao) {
			ponteiro.transform.localRotation			= Quaternion.Euler(0,0,(-aviao.transform.localEulerAngles.y+angleOffset)*multiplier);
		} else {
			GameObject[] tgo;
			tgo = GameObject.FindGameObjectsWithTag("Player");
			foreach (GameObject go in tgo)
			{
				aviao = go;
			}
		}
	}
}
