/*
 * Drives the flight controls through the test harness and checks the static state they leave on
 * TGTouchManager, AirplaneControls, ACT_LEVER and ACT_GEAR. Fake mouse or touch input is set on
 * Input, and frames are stepped with Engine.Frames. Every test begins with Play.Start, and some
 * call it again with other arguments to check another start.
 */
using UnityEngine;
using Xunit;

public class ControlsTests {

	/// <summary>
	/// Replaces the whole touch list with this single touch and advances exactly one frame, so each
	/// call shows up as one step of the touch state.
	/// </summary>
	static void Touch(TouchPhase phase, Vector3 at) {
		Input.touches = new[] { new Touch { phase = phase, position = at } };
		Engine.Frames(1);
	}

	[Fact]
	public void ATouchBelongsToTheButtonItBeganOnUntilItEnds() {
		Play.Start();
		Input.mousePosition = Play.OnScreen("CalibX");
		Input.mouseHeld = true;
		// Holding the mouse on CalibX gives the began state after one frame and the moving state
		// after five more; releasing it gives ended.
		Engine.Frames(1);
		Assert.Equal(TGTouchManager.STATE_BEGAN, TGTouchManager.state);
		Engine.Frames(5);
		Assert.Equal(TGTouchManager.STATE_MOVING, TGTouchManager.state);
		Input.mouseHeld = false;
		Engine.Frames(1);
		Assert.Equal(TGTouchManager.STATE_ENDED, TGTouchManager.state);
		// Releasing on the button counts as a tap and leaves calibrationX at 0.1; one more tap
		// makes 0.2, so each tap adds 0.1.
		Assert.Equal(0.1f, AirplaneControls.calibrationX, 4);
		Play.Do("tap CalibX");
		Assert.Equal(0.2f, AirplaneControls.calibrationX, 4);

		// This press begins off every button at (640, 300) and is dragged onto CalibY before
		// release, so calibrationY stays 0: a touch belongs to the button where it began.
		Input.mousePosition = new Vector3(640, 300, 0);
		Input.mouseHeld = true;
		Engine.Frames(1);
		Input.mousePosition = Play.OnScreen("CalibY");
		Engine.Frames(2);
		Input.mouseHeld = false;
		Engine.Frames(1);
		Assert.Equal(0, AirplaneControls.calibrationY);

		// With the platform set to Android, the touch list rather than the mouse drives the state
		// and pos.
		Application.platform = RuntimePlatform.Android;
		Touch(TouchPhase.Began, Play.OnScreen("CalibZ"));
		Assert.Equal(TGTouchManager.STATE_BEGAN, TGTouchManager.state);
		Assert.Equal(Play.OnScreen("CalibZ").x, TGTouchManager.pos.x);
		// The touch moves off CalibZ to (10, 10) and ends there, yet calibrationZ still rises by
		// 0.1 because the touch began on CalibZ.
		Touch(TouchPhase.Moved, new Vector3(10, 10, 0));
		Assert.Equal(TGTouchManager.STATE_MOVING, TGTouchManager.state);
		Touch(TouchPhase.Ended, new Vector3(10, 10, 0));
		Assert.Equal(TGTouchManager.STATE_ENDED, TGTouchManager.state);
		Assert.Equal(0.1f, AirplaneControls.calibrationZ, 4);
	}

	[Fact]
	public void TheLeverStartsAtTheMissionsThrottleShowsTheEnginesAndDragsWithinItsTravel() {
		// These start arguments begin at throttle 1 with the four-engine art, and the lever sits
		// at the top of its travel, local y 1.3.
		Play.Start(3, 1);
		Transform lever = Play.Find("Lever").transform;
		Assert.Equal(1.3f, lever.localPosition.y, 4);
		Assert.Equal(1, ACT_LEVER.throttle);
		Assert.Equal("fourEngine", Play.Find("Throttle").renderer.material.name);
		Assert.Equal("fourEngineLever", lever.renderer.material.name);

		// A drag of -40 lowers the lever by one unit, from 1.3 to 0.3, and halves the throttle, so
		// the travel from -0.7 to 1.3 maps linearly onto throttle 0 to 1.
		Play.Do("drag Lever -40");
		Assert.Equal(0.3f, lever.localPosition.y, 3);
		Assert.Equal(0.5f, ACT_LEVER.throttle, 3);
		// Drags past either end clamp the lever to -0.7 or 1.3 and the throttle to 0 or 1.
		Play.Do("drag Lever -200");
		Assert.Equal(-0.7f, lever.localPosition.y, 4);
		Assert.Equal(0, ACT_LEVER.throttle, 4);
		Play.Do("drag Lever 500");
		Assert.Equal(1.3f, lever.localPosition.y, 4);
		Assert.Equal(1, ACT_LEVER.throttle, 4);

		// Other start arguments choose the throttle art: 0 starts at zero throttle with
		// monoEngine, and 4 shows doubleEngine.
		Play.Start(0);
		Assert.Equal(-0.7f, Play.Find("Lever").transform.localPosition.y, 4);
		Assert.Equal(0, ACT_LEVER.throttle);
		Assert.Equal("monoEngine", Play.Find("Throttle").renderer.material.name);
		Play.Start(4);
		Assert.Equal("doubleEngine", Play.Find("Throttle").renderer.material.name);
	}

	/// <summary>
	/// Returns the speed gained over the given frames. Gear down and gear up are measured with the
	/// same frame count, so the ratio of the two gains shows the change in thrust.
	/// </summary>
	static float SpeedGain(int frames) {
		float speed = Play.Plane.speed;
		Engine.Frames(frames);
		return Play.Plane.speed - speed;
	}

	[Fact]
	public void TheGearTogglesOnlyInTheAirAndGearUpGivesTenPercentMoreThrust() {
		Play.Start();
		// The default start is on the ground, where two gear taps leave the gear down.
		Play.Do("tap Gear", "tap Gear");
		Assert.False(ACT_GEAR.GEAR_UP);
		Assert.NotNull(Play.Find("GearDown"));
		Assert.Null(Play.Find("GearUp"));

		Play.Start(0, 1);
		Play.Do("frames 60", "tap Gear");
		Assert.False(ACT_GEAR.GEAR_UP);
		float down = SpeedGain(30);
		Play.Do("tap Gear");
		Assert.True(ACT_GEAR.GEAR_UP);
		Assert.NotNull(Play.Find("GearUp"));
		Assert.Null(Play.Find("GearDown"));
		float up = SpeedGain(30);
		// Over 30 frames, gear up must gain 7 to 13 percent more speed than gear down, around the
		// ten percent thrust bonus.
		Assert.InRange(up / down, 1.07f, 1.13f);
		Play.Do("tap Gear");
		Assert.False(ACT_GEAR.GEAR_UP);
		Assert.NotNull(Play.Find("GearDown"));
	}

	[Fact]
	public void EachCalibrationButtonMovesItsAxisAndThePlaneFliesTheCalibratedTilt() {
		Play.Start(0, 1);
		// X ends at 0.1 (two plus, one minus), Y at -0.1 (one plus, two minus) and Z at -0.2 (one
		// plus, three minus), in steps of 0.1. The trailing frame lets the labels refresh.
		Play.Do("tap CalibX", "tap CalibX", "tap CalibXMinus", "tap CalibY", "tap CalibYMinus", "tap CalibYMinus",
			"tap CalibZ", "tap CalibZMinus", "tap CalibZMinus", "tap CalibZMinus", "frames 1");
		Assert.Equal("X: 0.1", Play.Text("CalibrationX"));
		Assert.Equal("Y: -0.1", Play.Text("CalibrationY"));
		Assert.Equal("Z: -0.2", Play.Text("CalibrationZ"));

		// A device tilt equal to the calibration counts as neutral: torqueX stays 0 and the
		// attitude holds for 120 frames, while any other tilt turns the plane.
		Play.Do("tilt 0.1 -0.1 -0.2", "frames 1");
		Vector3 attitude = Play.Plane.transform.eulerAngles;
		Play.Do("frames 120");
		Assert.Equal(0, AirplaneControls.torqueX, 4);
		Assert.Equal(attitude, Play.Plane.transform.eulerAngles);
		Play.Do("tilt 0.5 0 0", "frames 10");
		Assert.NotEqual(attitude, Play.Plane.transform.eulerAngles);
	}
}
