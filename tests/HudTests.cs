/*
 * Checks the HUD instruments and the minimap against a paused plane placed at chosen positions and
 * angles, and times the scrolling mission tip. Pausing first keeps the plane where the test puts
 * it, and one frame then lets every instrument redraw.
 */
using UnityEngine;
using Xunit;

public class HudTests {

	/// <summary>
	/// Reads the z rotation that needle-style instruments use to show their value.
	/// </summary>
	static float Turn(string name) { return Play.Find(name).transform.localEulerAngles.z; }

	[Fact]
	public void TheInstrumentsReadThePlane() {
		Play.Start(0, 1);
		Play.Do("tap Pause");
		Transform plane = Play.Plane.transform;
		plane.position = new Vector3(0, 20, 0);
		plane.eulerAngles = new Vector3(10, 90, 30);
		// A plane at y 20 must read 100 m, so the altimeter shows five times the height; 100 m is
		// shown as 328.1 ft.
		Play.Do("frames 1");

		Assert.Equal(Play.Plane.getSpeed() + ".00 km/h", Play.Text("SpeedometerText"));
		Assert.Equal("100.0 m | 328.1 ft", Play.Text("AltimeterText"));
		// Needles turn backwards from 360: at 100 m the fine needle sits at 340 (20 degrees) and
		// the coarse needle at 358 (2 degrees).
		Assert.Equal(340, Turn("AltimeterNeedle"), 3);
		Assert.Equal(358, Turn("AltimeterNeedleCoarse"), 3);
		Assert.Equal("00055", Play.Text("AltimeterDigits"));
		// The airspeed scale labels are text with shrinking font sizes: label 1 reads 43 at size
		// 14, and label 6 reads 259 at size 10.
		Assert.Equal("0", Play.Text("AirSpeedLabel0"));
		Assert.Equal("43", Play.Text("AirSpeedLabel1"));
		Assert.Equal(14, Play.Get<TextMesh>("AirSpeedLabel1").fontSize);
		Assert.Equal("259", Play.Text("AirSpeedLabel6"));
		Assert.Equal(10, Play.Get<TextMesh>("AirSpeedLabel6").fontSize);
		float kmh = Play.Plane.speed * 300 / 800;
		Assert.Equal(((int)kmh).ToString("D5"), Play.Text("AirSpeedDigits"));
		// The airspeed needle turns 312.5 degrees over 300 km/h, so 150 km/h puts it at 360 -
		// 156.25 = 203.75.
		Assert.Equal(360 - 312.5f / 300 * kmh, Turn("AirSpeedNeedle"), 2);
		// A heading of 90 shows the heading needle at 270, and the inclinometer pitch is 270 minus
		// the plane's 10 degrees.
		Assert.Equal(270, Turn("HeadingNeedle"), 3);
		Assert.Equal(Quaternion.Euler(270 - 10, 180, 0) * Vector3.forward, Play.Find("Inclinometer").transform.localRotation * Vector3.forward);
		Assert.Equal(30, Turn("HorizonRoll"), 3);
		Assert.Matches(@"^\d+ s  0\.00 km/h acc: 0\.00 m/s2$", Play.Text("SpeedCorpoText"));

		// At a height of 0.1 the altimeter must still read 0.0 m.
		plane.position = new Vector3(0, 0.1f, 0);
		Play.Do("frames 1");
		Assert.Equal("0.0 m | 0.0 ft", Play.Text("AltimeterText"));
	}

	[Fact]
	public void TheMinimapFollowsThePlaneMarksTheDestinationAndZoomsWithinItsBounds() {
		Play.Start();
		Play.Do("tap Pause");
		Play.Plane.transform.position = new Vector3(3000, 10, 1200);
		Play.Plane.transform.eulerAngles = new Vector3(0, 90, 0);
		Play.Do("frames 2");
		Transform pin = Play.Find("PIN_Player").transform, terrain = Play.Find("Terrain").transform, waypoint = Play.Find("PIN_Waypoint").transform;
		Assert.Equal(new Vector3(0, 180, 90), pin.localEulerAngles);
		// Placed at (3000, 10, 1200), the plane pushes the terrain the opposite way, scaled by
		// 2/30564 on x and 2/12762.2 on the vertical. The pin turns with the 90 degree heading.
		Assert.Equal(new Vector3(-3000 / 30564f * 2, 1200 / 12762.2f * 2, 0), terrain.localPosition);
		Assert.Equal(new Vector3(-1795 / -30563f, 2225 / -12761.2f, 0), waypoint.localPosition);
		LineRenderer line = Play.Get<LineRenderer>("Minimap");
		Assert.Equal(waypoint.position, line.GetPosition(1));
		// The red line runs from the player pin to the waypoint, and its start takes the
		// waypoint's z.
		Assert.Equal(new Vector3(pin.position.x, pin.position.y, waypoint.position.z), line.GetPosition(0));
		Assert.Equal(Color.red, line.material.color);

		Play.Do("tap ZoomIn");
		// One zoom-in gives a terrain scale of 2.5 and a waypoint scale of 1/(2.5*10), so markers
		// shrink as the map grows. Zoom stops at 5.5 and at 1.5.
		Assert.Equal(new Vector3(2.5f, 2.5f, 1), terrain.localScale);
		Assert.Equal(1 / 2.5f / 10, waypoint.localScale.x, 4);
		for(int i = 0; i < 12; i++) Play.Do("tap ZoomIn");
		Assert.Equal(5.5f, terrain.localScale.x);
		for(int i = 0; i < 14; i++) Play.Do("tap ZoomOut");
		Assert.Equal(1.5f, terrain.localScale.x);
		Assert.Equal(1 / 1.5f / 10, waypoint.localScale.y, 4);

		// These start arguments have no waypoint pin.
		Play.Start(0, 2);
		Assert.Null(Play.Find("PIN_Waypoint"));
	}

	[Fact]
	public void TheMissionTipScrollsFullyAcrossItsCountOfTimesThenRestsAndShowsAgain() {
		Play.Start();
		Assert.Equal(MISSION_MANAGER.MISSION_TIP_LINE_1, Play.Text("TipLine1"));
		Assert.Equal(MISSION_MANAGER.MISSION_TIP_LINE_2, Play.Text("TipLine2"));
		Assert.Null(Play.Find("TipText"));

		// Records when TipText first appears and when it next disappears. It also counts passes,
		// where a rightward jump of more than 1 in x marks the scroll starting over.
		int shownAt = 0, hiddenAt = 0, passes = 0;
		float leftmost = 0, last = 0;
		for(int frame = 11; frame < 2200; frame++) {
			Engine.Frames(1);
			GameObject text = Play.Find("TipText");
			if(text == null) {
				if(shownAt > 0 && hiddenAt == 0) hiddenAt = frame;
				continue;
			}
			if(hiddenAt > 0) break;
			if(shownAt == 0) {
				shownAt = frame;
				Assert.Equal(MISSION_MANAGER.MISSION_TIP_LINE_1 + " " + MISSION_MANAGER.MISSION_TIP_LINE_2, text.GetComponent<TextMesh>().text);
			}
			float x = text.transform.localPosition.x;
			if(x > last + 1) passes++;
			last = x;
			leftmost = System.Math.Min(leftmost, x);
		}
		string tip = MISSION_MANAGER.MISSION_TIP_LINE_1 + " " + MISSION_MANAGER.MISSION_TIP_LINE_2;
		// The text must reach -640/72 less 0.1 per character, so it scrolls fully off before
		// wrapping. It appears around frame 600, scrolls three passes in about 900 frames, and
		// shows again after a rest.
		Assert.InRange(leftmost, -640f / 72 - tip.Length * 0.1f, -640f / 72 - tip.Length * 0.1f + 0.2f);
		Assert.InRange(shownAt, 595, 605);
		Assert.Equal(3, passes);
		Assert.InRange(hiddenAt - shownAt, 895, 905);
		Assert.NotNull(Play.Find("TipText"));
	}
}
