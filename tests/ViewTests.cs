/*
 * Steps through the camera views with NextCamera and PreviowsCamera and checks the active camera
 * parent and the HUD items moved into cockpit slots. It also checks where the tower camera stands,
 * when the dust storm shows, how the chase camera follows, and how the HUD is laid out. Next goes
 * PlaneCamera, CockpitCamera, WingCamera, TowerCamera, SemPlaneCamera, then back to PlaneCamera.
 */
using UnityEngine;
using Xunit;

public class ViewTests {

	[Fact]
	public void NextCyclesChaseCockpitWingTowerAndNoPlaneViewsAndTheTowerAimsAtThePlane() {
		Play.Start();
		Camera main = Play.Get<Camera>("Main Camera");
		Assert.Equal("PlaneCamera", Play.Camera.parent.name);

		Play.Do("tap NextCamera");
		Assert.Equal("CockpitCamera", Play.Camera.parent.name);
		// The cockpit view shows the cockpit model and puts the speedometer and minimap into their
		// slots. It hides the minimap mask and mission tip and moves GearAndThrottle to (0, 720).
		Assert.NotNull(Play.Find("CockpitCessna"));
		Assert.Equal("SlotSpeedometer", Play.Find("Speedometer").transform.parent.name);
		// The cockpit scale is saved so a later cockpit visit can be compared with it.
		Vector3 inCockpit = Play.Find("Speedometer").transform.localScale;
		Assert.Equal("SlotMinimap", Play.Find("Minimap").transform.parent.name);
		Assert.Null(Play.Find("MinimapMask"));
		Assert.Null(Play.Find("MissionTip"));
		Assert.Equal(new Vector3(0, 720, 10), Play.OnScreen("GearAndThrottle"));

		Play.Do("tap NextCamera");
		Assert.Equal("WingCamera", Play.Camera.parent.name);
		// The wing view uses a 0.01 near plane and puts the HUD items back on their usual anchors.
		Assert.Equal(0.01f, main.nearClipPlane);
		Assert.Null(Play.Find("CockpitCessna"));
		Assert.Equal("LowerMiddle", Play.Find("Speedometer").transform.parent.name);
		Assert.NotNull(Play.Find("MinimapMask"));
		Assert.Equal(new Vector3(0, 0, 10), Play.OnScreen("GearAndThrottle"));

		Play.Do("tap NextCamera", "frames 10");
		Assert.Equal("TowerCamera", Play.Camera.parent.name);
		// The tower view narrows the field of view to 15. It stands 20 units west and 5 up from
		// the airport and looks straight at the plane after 10 frames.
		Assert.Equal(15, main.fieldOfView);
		Transform tower = Play.Find("TowerCamera").transform;
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBRJ + new Vector3(-20, 5, 0), tower.position);
		Assert.Equal((Play.Plane.transform.position - tower.position).normalized, tower.forward);
		GameObject runway = Play.Find("Runway_SBGL");
		// changeCameraTarget with another runway moves the tower beside that runway's airport.
		Play.Get<CameraChangeController>("CameraChangeController").changeCameraTarget(runway);
		Play.Do("frames 10");
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBGL + new Vector3(-20, 5, 0), tower.position);

		Play.Do("tap NextCamera");
		Assert.Equal("SemPlaneCamera", Play.Camera.parent.name);
		// The no-plane view sets the field of view back to 60.
		Assert.Equal(60, main.fieldOfView);
		Play.Do("tap NextCamera");
		Assert.Equal("PlaneCamera", Play.Camera.parent.name);

		// Entering the cockpit and stepping back out must undo the whole cockpit layout.
		Play.Do("tap NextCamera", "tap PreviowsCamera");
		Assert.Null(Play.Find("CockpitCessna"));
		Assert.NotNull(Play.Find("MissionTip"));
		Assert.Equal("LowerMiddle", Play.Find("Speedometer").transform.parent.name);
		Assert.Equal(new Vector3(0, 0, 10), Play.OnScreen("GearAndThrottle"));
		Play.Do("tap NextCamera");
		// A second cockpit visit gives the same scale as the first, not a compounded one.
		Assert.Equal(inCockpit, Play.Find("Speedometer").transform.localScale);
	}

	[Fact]
	public void PreviousWrapsToTheNoPlaneViewAndTheWingViewNeedsNoCockpitBeforeIt() {
		Play.Start();
		// Previous wraps from the first view to the last. Two more steps reach the wing view,
		// which sets its near plane without visiting the cockpit first.
		Play.Do("tap PreviowsCamera");
		Assert.Equal("SemPlaneCamera", Play.Camera.parent.name);
		Play.Do("tap PreviowsCamera", "tap PreviowsCamera");
		Assert.Equal("WingCamera", Play.Camera.parent.name);
		Assert.Equal(0.01f, Play.Get<Camera>("Main Camera").nearClipPlane);
		Play.Do("tap PreviowsCamera", "tap PreviowsCamera");
		Assert.Equal("PlaneCamera", Play.Camera.parent.name);
	}

	[Fact]
	public void TheTowerStandsBesideTheNearestAirport() {
		Play.Start(0, 2);
		Play.Do("tap NextCamera", "tap NextCamera", "tap NextCamera", "frames 10");
		// For these start arguments the nearest airport is SBCB; moving the plane near SDSK moves
		// the tower to SDSK.
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBCB + new Vector3(-20, 5, 0), Play.Find("TowerCamera").transform.position);
		Play.Plane.transform.position = GAME_CONFIG.AIRPORT_POS_SDSK + new Vector3(0, 0.5f, 1000);
		Play.Do("frames 10");
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SDSK + new Vector3(-20, 5, 0), Play.Find("TowerCamera").transform.position);
	}

	/// <summary>
	/// Takes the DustStorm-tagged object before any frames run, because Unity's tag lookup finds
	/// only active objects.
	/// </summary>
	static GameObject DustStorm(int mission) {
		Play.Start(0, mission, "FlightSim", 0);
		GameObject dust = GameObject.FindGameObjectWithTag("DustStorm");
		Play.Do("frames 15");
		return dust;
	}

	[Fact]
	public void TheDustStormShowsOnlyHighInTheAirOutsideTheTowerAndCockpitAtLowOrMidGraphics() {
		// Mission 0 never shows the storm. Mission 1 shows it only after a 200-unit climb, and
		// then the cockpit and tower views hide it while the wing view shows it.
		GameObject dust = DustStorm(0);
		Assert.False(dust.activeSelf);

		dust = DustStorm(1);
		Assert.False(dust.activeSelf);
		Play.Plane.transform.position += new Vector3(0, 200, 0);
		Play.Do("frames 5");
		Assert.True(dust.activeSelf);
		Play.Do("tap NextCamera");
		Assert.False(dust.activeSelf);
		Play.Do("tap NextCamera");
		Assert.True(dust.activeSelf);
		Play.Do("tap NextCamera");
		Assert.False(dust.activeSelf);

		dust = DustStorm(1);
		// At HIGH graphics the storm stays hidden even high up.
		Play.Do("set QualityController graphicLevel HIGH");
		Play.Plane.transform.position += new Vector3(0, 200, 0);
		Play.Do("frames 5");
		Assert.False(dust.activeSelf);
	}

	[Fact]
	public void TheChaseCameraFollowsThePlanesAnchorAtItsDistanceAndHeight() {
		Play.Start(1, 1);
		Transform anchor = Play.Find("FollowBoeing747").transform, chase = Play.Find("PlaneCamera").transform;
		Play.Do("frames 300");
		Vector3 behind = anchor.position - chase.position;
		// After 300 frames the chase camera sits 5.5 units behind the anchor on the ground plane,
		// 0.6 to 0.8 above it, and faces along the offset.
		Assert.Equal(5.5f, new Vector3(behind.x, 0, behind.z).magnitude, 3);
		Assert.InRange(chase.position.y - anchor.position.y, 0.6f, 0.8f);
		Assert.Equal(behind.normalized, chase.forward);

		Play.Plane.transform.position += new Vector3(0, 10, 0);
		Play.Do("frames 1");
		// After a sudden 10-unit climb the camera is about 9 units below the anchor one frame
		// later, so its height follows with a lag.
		Assert.InRange(chase.position.y, anchor.position.y - 9.5f, anchor.position.y - 8.5f);
	}

	[Fact]
	public void TheScreenLayoutFitsTheCameraAndSwitchesHudItems() {
		Play.Start();
		// At 1280x720 the anchors map to the screen's corners and edges at depth 10.
		Assert.Equal(new Vector3(1280, 720, 10), Play.OnScreen("UpperRight"));
		Assert.Equal(new Vector3(640, 0, 10), Play.OnScreen("LowerMiddle"));
		Play.Do("tap NextCamera", "frames 2");
		Transform panel = Play.Find("Panel").transform;
		// The cockpit panel is 10 times the aspect ratio wide (about 17.78), and its height is
		// 5/16 of that width.
		Assert.Equal(10 * 1280f / 720, panel.localScale.x, 3);
		Assert.Equal(5 * (10 * 1280f / 720) / 16, panel.localScale.y, 3);
		Assert.Equal(new Vector3(640, 0, 10), Play.OnScreen("Panel"));

		// Screen size is put back in finally so later starts run at 1280x720. At 1024x768 the HUD
		// size is 5*(16/9)/(4/3), about 6.667.
		Screen.width = 1024;
		Screen.height = 768;
		try {
			Play.Start();
			Assert.Equal(5 * (16f / 9) / (1024f / 768), Play.Get<Camera>("HUD Camera").orthographicSize, 3);
		} finally {
			Screen.width = 1280;
			Screen.height = 720;
		}

		// setObjectsActive false hides the instruments but keeps the lever, and hideHud hides the
		// lever too.
		Play.Do("send HUD setObjectsActive false");
		Assert.Null(Play.Find("Speedometer"));
		Assert.Null(Play.Find("Minimap"));
		Assert.NotNull(Play.Find("Lever"));
		Play.Do("send HUD setObjectsActive true");
		Assert.NotNull(Play.Find("Speedometer"));
		Play.Do("send CameraChangeController hideHud");
		Assert.Null(Play.Find("Lever"));
	}

	[Fact]
	public void TheEditorCameraSwitchTurnsOnOneCameraAndRedrawsTheHud() {
		Play.Start();
		// In editor mode, cameraActive 1 enables only the HUD camera, 0 only the main camera, and
		// 7 neither.
		Play.Do("editor", "set MenuEditMode cameraActive 1", "frames 1");
		Assert.False(Play.Get<Camera>("Main Camera").enabled);
		Assert.True(Play.Get<Camera>("HUD Camera").enabled);
		Play.Do("set MenuEditMode cameraActive 0", "frames 1");
		Assert.True(Play.Get<Camera>("Main Camera").enabled);
		Assert.False(Play.Get<Camera>("HUD Camera").enabled);
		Play.Do("set MenuEditMode cameraActive 7", "frames 1");
		Assert.False(Play.Get<Camera>("Main Camera").enabled);
		Assert.False(Play.Get<Camera>("HUD Camera").enabled);

		// A normal start has no MenuEditMode and leaves the HUD camera on.
		Play.Start();
		Assert.Null(Play.Find("MenuEditMode"));
		Assert.True(Play.Get<Camera>("HUD Camera").enabled);
	}
}
