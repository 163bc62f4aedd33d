/*
 * Turns two altimeter needles and a five-digit readout from the Player's local height, searching
 * for the Player each frame until one is found. ponteiro1 turns one degree per unit of height and
 * ponteiro2 a tenth of that, both times multiplier.
 */
using UnityEngine;

public class AltimeterScript : MonoBehaviour
{
	public Transform ponteiro1;
	public Transform ponteiro2;
	private GameObject aviao;
	public TextMesh altitude;
	private int ialt;
	public Camera cam;
	public float multiplier		= 1F;
	
	void Start ()
	{
	}
	
	void Update() {
		if(aviao) {
			
			ponteiro1.transform.localRotation	= Quaternion.Euler(0,0,-aviao.transform.localPosition.y*multiplier);
			ponteiro2.transform.localRotation	= Quaternion.Euler(0,0,-aviao.transform.localPosition.y/10*multiplier);
			// With y = 100 and multiplier 1, this gives 277, shown as 00277.
			ialt 								= (int)(aviao.transform.localPosition.y*multiplier*2.77777777777F);
			
			altitude.text						= ialt.ToString("D5");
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
