/*
 * A cockpit slot that moves its instrument under itself and scales it, then puts it back under its
 * recorded parent, position and scale. The first PositionInstruments records the home pose, places
 * the instrument, and schedules RestoreInstruments. That call puts it back, records again, marks
 * started and schedules PositionInstruments, which places it for good. While placed, the GPS frame
 * and its children other than PIN_Player are hidden.
 */
using UnityEngine;

public class CockpitInstrumentPosition : MonoBehaviour {
	
	public GameObject 	instrument;
	public Vector3 		myScale;
	
	private Vector3 	oldPosition;
	private Transform 	oldParent;
	private Vector3 	oldScale;
	
	private bool started;
	public GameObject gpsFrame;
	
	public void CopyPositions() {
		transform.localScale	= myScale;
		oldPosition 	= instrument.transform.localPosition;
		oldParent 		= instrument.transform.parent;
		oldScale		= instrument.transform.localScale;	
	}
	
	public void PositionInstruments() {
		
		if(!started) {
			CopyPositions();
			// A zero-delay Invoke runs after this call returns, not inside it.
			Invoke("RestoreInstruments",0F);
		}
		
		if(gpsFrame) {
			foreach(Transform child in gpsFrame.transform) {
				if(child.gameObject.name != "PIN_Player") {
					child.gameObject.SetActive(false);	
				}
			}
			gpsFrame.renderer.enabled = false;
		}
		
		instrument.transform.parent		= transform;
		instrument.transform.localPosition 	= Vector3.zero;
		// The local scale is read after reparenting, and Unity's parent setter keeps world scale
		// by adjusting local scale. This step then multiplies that value by the slot scale,
		// component by component.
		instrument.transform.localScale		= new Vector3(transform.localScale.x*instrument.transform.localScale.x,
														  transform.localScale.y*instrument.transform.localScale.y,
														  transform.localScale.z*instrument.transform.localScale.z);
	}
	
	public void RestoreInstruments() {
		// Parent is set first, so the recorded local scale and position replace the
		// world-preserving values the setter produced.
		instrument.transform.parent = oldParent;
		instrument.transform.localScale	= oldScale;
		instrument.transform.localPosition 	= oldPosition;
		transform.localScale			= myScale;
		
		// Recording here captures the pose with the instrument back at home.
		CopyPositions();
		
		if(gpsFrame) {
			foreach(Transform child in gpsFrame.transform) {
				if(child.gameObject.name != "PIN_Player") {
					child.gameObject.SetActive(true);	
				}
			}
			gpsFrame.renderer.enabled = true;
		}
		
		if(!started) {
			started = true;
			Invoke("PositionInstruments",0F);
		}
	}
}
