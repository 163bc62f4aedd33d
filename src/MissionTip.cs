/*
 * Scrolls the mission tip across the screen like a ticker. Each pass moves the text from the right
 * edge until it is past the left edge by its own width. After showMessageCount passes it hides,
 * and after secondsOff seconds hidden it shows again with freshly read tip text.
 */
using UnityEngine;

public class MissionTip : MonoBehaviour {
	
	public Camera cam;
	public TextMesh text;
	public GameObject tipBar;
	public float speed 			= 0.1F;
	public int showMessageCount = 3;
	public float secondsOff		= 90F;
	
	private Vector3 startPos;
	private Vector3 endPos;
	private float increment;
	private bool visible			= true;
	
	private float timePassed 		= 0F;
	private int messageShowedCount  = 0;
	
	// Use this for initialization
	void Start () {
		// With orthographic size 5 on a 1920x1080 screen, the height is 10 and the width about
		// 17.78, so the text starts at x 8.89.
		float height 			= cam.orthographicSize * 2.0f;
		float width 			= height * Screen.width / Screen.height;
		tipBar.transform.localScale 		= new Vector3(width,0.5F,1);
		startPos				= new Vector3(width/2,text.transform.localPosition.y,text.transform.localPosition.z);
		// showTip fills in the text and hideTip then hides it, so the first tip appears after
		// secondsOff. The end point is measured once the text is in.
		showTip();
		// endPos is measured only here, from the text present at Start.
		endPos					= new Vector3(-width/2-getTextSize(),text.transform.localPosition.y,text.transform.localPosition.z);
		hideTip();
	}
	
	private void showTip() {
		text.gameObject.SetActive(true);
		tipBar.gameObject.SetActive(true);
		
		// The tip lines are reread on every showing, so new mission text appears on the next
		// cycle.
		text.text									= MISSION_MANAGER.MISSION_TIP_LINE_1+" "+MISSION_MANAGER.MISSION_TIP_LINE_2;
		text.transform.localPosition				= startPos;
		visible= true;
		increment= 0;
		messageShowedCount = 0;
	}
	
	private void hideTip() {
		text.gameObject.SetActive(false);
		tipBar.gameObject.SetActive(false);
		timePassed 					= 0;
		visible 					= false;
	}
	
	private float getTextSize() {
		TextSize test = new TextSize(text);
		return test.getTextWidth(text.text);
	}
	
	// Update is called once per frame
	void Update () {
		timePassed 								+= Time.deltaTime;
		if(visible) {
			text.transform.localPosition			= Vector3.Lerp(startPos,endPos,increment);
			// One pass takes 1/speed seconds: 10 s at 0.1, so three passes keep the tip up for
			// about 30 s.
			increment 								+= speed*Time.deltaTime;
			if(increment > 1) {
				messageShowedCount++;	
				text.transform.localPosition		= startPos;
				increment 							= 0;
			}
			
			if(messageShowedCount >= showMessageCount) {
				hideTip();	
			}
		} else if(timePassed >= secondsOff) {
			showTip();	
		}
	}
}
