using UnityEngine;

/// <summary>
/// Base of the touch buttons: a touch that begins on the button's collider, as any enabled camera
/// sees it, calls onBegan once, then onMoving while it is held, wherever it goes, then onEnded.
/// </summary>
public abstract class ACT_BUTTON : MonoBehaviour {

	private bool touching = false;

	void Start () {
		init();
	}

	void Update () {
		if(TGTouchManager.state == TGTouchManager.STATE_BEGAN) {
			if(!touching && isTouched()) {
				touching = true;
				onBegan();
			}
		} else if(touching && TGTouchManager.state == TGTouchManager.STATE_MOVING) {
			onMoving();
		} else if(touching && TGTouchManager.state == TGTouchManager.STATE_ENDED) {
			touching = false;
			onEnded();
		}
	}

	private bool isTouched() {
		RaycastHit hit;
		foreach(Camera cam in Camera.allCameras) {
			if(collider.Raycast(cam.ScreenPointToRay(TGTouchManager.pos), out hit, cam.farClipPlane)) {
				return true;
			}
		}
		return false;
	}

	public abstract void init();
	public abstract void onBegan();
	public abstract void onMoving();
	public abstract void onEnded();
}
