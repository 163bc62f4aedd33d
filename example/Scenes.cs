/*
 * Builds each level's objects in code and starts the game on one of them. Start resets the engine
 * and registers a builder for every level name. It stores the plane and mission in PlayerPrefs and
 * loads LoadingScene, whose script then loads the chosen level; frames run until
 * Application.loadedLevelName reports that level. The builders make objects with Obj, attach
 * components with Add, and fill the public fields the game's scripts read. Every cross-link
 * (cameras, cockpits, buttons, HUD texts) is set in the same call that creates the objects.
 */
using System;
using ScreenPlacement;
using UnityEngine;

/// <summary>
/// The engine's part of the game: the scenes as the Unity scenes would hold them (objects, names,
/// tags and the fields the Inspector sets), built in code. The game's scripts do the rest.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Each name gives a runway tagged Runway_ plus the name, placed at the GAME_CONFIG static
	/// field AIRPORT_POS_ plus the name, so a name added here needs that field.
	/// </summary>
	public static readonly string[] Airports = { "SBRJ", "SBGL", "SDSK", "SDMC", "SBJR", "SBCB" };
	/// <summary>
	/// The position in this array is the plane number given to Start. Cockpit i is built for
	/// Planes[i] and handed to CameraChangeController by the same position, so index 3, A340, fills
	/// cockpitA320, and index 4 fills cockpitLearjet.
	/// </summary>
	public static readonly string[] Planes = { "Cessna", "Boeing747", "Boeing767", "A340", "Learjet45" };

	/// <summary>
	/// Starts the game afresh with that plane and mission, as the main menu would, loads the level
	/// through LoadingScene and plays its first frame.
	/// </summary>
	public static void Start(string level, int plane, int mission) {
		Engine.Reset();
		// Level names mapped to the code that builds their objects; LoadingScene, and then its
		// script, load levels by these names.
		Engine.scenes["LoadingScene"] = () => Add<LoadingScene>(Obj("LoadingScene"));
		Engine.scenes["FlightSim"] = FlightSim;
		Engine.scenes["AdTest"] = () => Add<Test>(Obj("Test"));
		Engine.scenes["ForceTest"] = ForceTest;
		PlayerPrefs.SetInt("playerPlane", plane);
		PlayerPrefs.SetInt("Mission", mission);
		// Set before LoadingScene is loaded, because that scene's script reads it in Start to load
		// the level.
		LoadingScene.SceneToLoad = level;
		Application.LoadLevel("LoadingScene");
		while(Application.loadedLevelName != level) Engine.Frames(1);
		Engine.Frames(1);
	}

	/// <summary>
	/// The parent is set before localPosition. The parent setter keeps the world position, so
	/// setting x, y, z afterwards makes them relative to the parent: a child given (0, 0.3, 0) ends
	/// 0.3 above its parent's origin, in the parent's frame.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if(parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component {
		return go.AddComponent<T>();
	}

	static TextMesh Text(string name, GameObject parent, float x, float y, string text = "") {
		GameObject go = Obj(name, parent, x, y);
		Add<MeshRenderer>(go);
		TextMesh mesh = Add<TextMesh>(go);
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// Each button gets a MeshRenderer and a 1 by 1 box collider, 0.2 deep. The ACT_BUTTON subclass
	/// comes last and is returned, so the caller can fill its fields.
	/// </summary>
	static T Button<T>(string name, GameObject parent, float x, float y) where T : ACT_BUTTON {
		GameObject go = Obj(name, parent, x, y);
		Add<MeshRenderer>(go);
		Add<BoxCollider>(go).size = new Vector3(1, 1, 0.2f);
		return Add<T>(go);
	}

	static GameObject Placed(string name, GameObject parent, ScreenPosition position, Camera cam) {
		ScreenPositioning placing = Add<ScreenPositioning>(Obj(name, parent));
		placing.position = position;
		placing.cam = cam;
		return placing.gameObject;
	}

	/// <summary>
	/// Reads a static field of GAME_CONFIG by name, for example AIRPORT_POS_SBRJ for SBRJ, and
	/// unboxes it as a Vector3.
	/// </summary>
	static Vector3 AirportPosition(string airport) {
		return (Vector3)typeof(GAME_CONFIG).GetField("AIRPORT_POS_" + airport).GetValue(null);
	}

	static void FlightSim() {
		// The world: the ground, and a runway running north at each airport.
		Add<BoxCollider>(Obj("Ground", null, 0, -501, 0)).size = new Vector3(200000, 1000, 200000);
		foreach(string airport in Airports) {
			// Center.y -50 with height 100 puts the box between the airport's height minus 100 and
			// the airport's height, so its top face is level with the airport position. The runway
			// is 10 wide and 400 long along z.
			BoxCollider runway = Add<BoxCollider>(Obj("Runway_" + airport, null, 0, 0, 0, "Runway_" + airport));
			runway.transform.position = AirportPosition(airport);
			runway.center = new Vector3(0, -50, 0);
			runway.size = new Vector3(10, 100, 400);
		}

		GameObject player = Obj("Player", null, 0, 0, 0, "Player");
		Add<MoveAirplane>(player);
		Add<Rigidbody>(player);
		Add<BoxCollider>(player).size = new Vector3(2, 1.2f, 4);
		// One follow point per plane, 0.3 above the player's origin, named and tagged Follow plus
		// the plane name.
		foreach(string plane in Planes) Obj("Follow" + plane, player, 0, 0.3f, 0, "Follow" + plane);
		Obj("CockpitCamera", player, 0, 0.4f, 1.2f, "CockpitCamera");
		Obj("WingCamera", player, 3, 0.6f, -1.5f, "WingCamera");

		Add<PlaneCameraFollow>(Obj("PlaneCamera", null, 0, 0, 0, "PlaneCamera"));
		Add<TowerPlaneLookAt>(Obj("TowerCamera", null, 0, 0, 0, "TowerCamera"));
		Obj("SemPlaneCamera", null, 300, 60, -600, "SemPlaneCamera").transform.LookAt(Vector3.zero);
		Camera mainCamera = Add<Camera>(Obj("Main Camera", null, 0, 0, 0, "MainCamera"));
		// A child of Main Camera, so it moves and turns with it.
		Camera sceneCamera = Add<Camera>(Obj("Scene Camera", mainCamera.gameObject));
		// The HUD object below sits at y -5000, z 0, ten units ahead of this orthographic camera.
		// The camera is built with no rotation, so it looks along +z; the ground and runways lie
		// thousands of units above it.
		Camera hudCamera = Add<Camera>(Obj("HUD Camera", null, 0, -5000, -10));
		hudCamera.orthographic = true;
		CameraResize resize = Add<CameraResize>(hudCamera.gameObject);
		resize.cam = hudCamera;

		Add<TGTouchManager>(Obj("TGTouchManager"));
		Add<AirplaneControls>(Obj("AirplaneControls"));
		Add<MISSION_MANAGER>(Obj("MISSION_MANAGER"));
		Add<QualityController>(Obj("QualityController")).graphicLevel = GraphicLevel.MID;
		ATC_AUDIO atc = Add<ATC_AUDIO>(Obj("ATC_AUDIO"));
		atc.thisIsYourCaptain = Add<AudioSource>(Obj("ThisIsYourCaptain", atc.gameObject));
		atc.clearToTakeOff = Add<AudioSource>(Obj("ClearToTakeOff", atc.gameObject));
		atc.posTakeOff = Add<AudioSource>(Obj("PosTakeOff", atc.gameObject));
		atc.cruze = Add<AudioSource>(Obj("Cruze", atc.gameObject));
		atc.landed = Add<AudioSource>(Obj("Landed", atc.gameObject));
		Obj("DustStorm", null, 0, 300, 0, "DustStorm");
		LandingParticleManager particles = Add<LandingParticleManager>(Obj("LandingParticles", null, 0, 0, 0, "LandingParticles"));
		particles.particulas = Obj("TouchdownDust", particles.gameObject);
		particles.particulas.SetActive(false);

		// The HUD, seen by the HUD camera only, far below the world.
		GameObject hud = Obj("HUD", null, 0, -5000, 0, "HUD");
		HUDManager hudManager = Add<HUDManager>(hud);

		GameObject upperRight = Placed("UpperRight", hud, ScreenPosition.UpperRight, hudCamera);
		ACT_Pause pause = Button<ACT_Pause>("Pause", upperRight, -0.8f, -0.8f);
		GameObject cameraButtons = Obj("CameraButtons", upperRight, -3, -0.8f);
		// Fade sits at z -1 under the HUD, one unit nearer the HUD camera than the other HUD
		// items. Because activeInHierarchy checks the parents, Resume, Restart, Mainmenu and
		// PausedText count as inactive while Fade is off.
		GameObject fade = Obj("Fade", hud, 0, 0, -1);
		Add<MeshRenderer>(fade);
		Text("PausedText", fade, -0.5f, 2.5f, "PAUSA");
		fade.SetActive(false);
		pause.obj = fade;
		pause.cam = hudCamera;
		pause.cameraBtn = cameraButtons;
		Button<ACT_Resume>("Resume", fade, 0, 1.2f);
		Button<ACT_Restart>("Restart", fade, 0, 0);
		Button<ACT_Mainmenu>("Mainmenu", fade, 0, -1.2f);

		GameObject upperMiddle = Placed("UpperMiddle", hud, ScreenPosition.UpperMiddle, hudCamera);
		// Six calibration buttons, one unit apart from x -2.5 to 2.5, in the UpperMiddle anchor.
		Button<ACT_Calib_x>("CalibX", upperMiddle, -2.5f, -0.7f);
		Button<ACT_CALIB_X_MINUS>("CalibXMinus", upperMiddle, -1.5f, -0.7f);
		Button<ACT_CALIB_Y>("CalibY", upperMiddle, -0.5f, -0.7f);
		Button<ACT_CALIB_Y_MINUS>("CalibYMinus", upperMiddle, 0.5f, -0.7f);
		Button<ACT_CALIB_Z>("CalibZ", upperMiddle, 1.5f, -0.7f);
		Button<ACT_CALIB_Z_MINUS>("CalibZMinus", upperMiddle, 2.5f, -0.7f);
		WatchCalibration watch = Add<WatchCalibration>(Obj("WatchCalibration", upperMiddle, 0, -1.5f));
		watch.txtX = Text("CalibrationX", watch.gameObject, -2, 0);
		watch.txtY = Text("CalibrationY", watch.gameObject, -0.5f, 0);
		watch.txtZ = Text("CalibrationZ", watch.gameObject, 1, 0);
		MissionTip tip = Add<MissionTip>(Obj("MissionTip", upperMiddle, 0, -2.3f));
		tip.cam = hudCamera;
		tip.tipBar = Obj("TipBar", tip.gameObject);
		Add<MeshRenderer>(tip.tipBar);
		tip.text = Text("TipText", tip.gameObject, 0, 0.1f);
		tip.speed = 0.2f;
		tip.secondsOff = 10;

		GameObject upperLeft = Placed("UpperLeft", hud, ScreenPosition.UpperLeft, hudCamera);
		MissionTipManager tipLines = Add<MissionTipManager>(Obj("MissionTipManager", upperLeft));
		tipLines.line1 = Text("TipLine1", tipLines.gameObject, 0.2f, -3.2f);
		tipLines.line2 = Text("TipLine2", tipLines.gameObject, 0.2f, -3.5f);
		SpeedCorpo speedCorpo = Add<SpeedCorpo>(Obj("SpeedCorpo", upperLeft));
		speedCorpo.text = Text("SpeedCorpoText", speedCorpo.gameObject, 0.2f, -4);
		speedCorpo.corpo = player;

		// Gear and throttle: CameraChangeController moves them with their first child.
		GameObject gearAndThrottle = Placed("GearAndThrottle", hud, ScreenPosition.LowerLeft, hudCamera);
		GameObject controls = Obj("Controls", gearAndThrottle, 1.5f, 2.1f);
		ACT_LEVER lever = Button<ACT_LEVER>("Lever", controls, 0, 0);
		lever.obj = Obj("Throttle", controls, 0, 0, 0.1f);
		Add<MeshRenderer>(lever.obj);
		lever.objLever = lever.gameObject;
		foreach(string art in new[] { "monoEngine", "doubleEngine", "fourEngine" }) {
			// The material fields are found by name: monoEngine and monoEngineLever, then the same
			// pair for doubleEngine and fourEngine. Each gets a Diffuse material named after its
			// field.
			typeof(ACT_LEVER).GetField(art).SetValue(lever, new Material(Shader.Find("Diffuse")) { name = art });
			typeof(ACT_LEVER).GetField(art + "Lever").SetValue(lever, new Material(Shader.Find("Diffuse")) { name = art + "Lever" });
		}
		ACT_GEAR gear = Button<ACT_GEAR>("Gear", controls, 1.5f, 0);
		gear.up = Text("GearUp", gear.gameObject, 0, 0.7f, "GEAR UP").gameObject;
		gear.dn = Text("GearDown", gear.gameObject, 0, 0.7f, "GEAR DOWN").gameObject;

		GameObject lowerMiddle = Placed("LowerMiddle", hud, ScreenPosition.LowerMiddle, hudCamera);
		Speedometer speedometer = Add<Speedometer>(Obj("Speedometer", lowerMiddle, -6, 1));
		speedometer.text = Text("SpeedometerText", speedometer.gameObject, 0, 0);
		Altimeter altimeter = Add<Altimeter>(Obj("Altimeter", lowerMiddle, -3.5f, 1));
		altimeter.text = Text("AltimeterText", altimeter.gameObject, 0, 0);
		AltimeterScript altimeterDial = Add<AltimeterScript>(Obj("AltimeterDial", lowerMiddle, -1, 1.5f));
		altimeterDial.ponteiro1 = Obj("AltimeterNeedle", altimeterDial.gameObject).transform;
		altimeterDial.ponteiro2 = Obj("AltimeterNeedleCoarse", altimeterDial.gameObject).transform;
		altimeterDial.altitude = Text("AltimeterDigits", altimeterDial.gameObject, 0, -0.8f);
		AirSpeed airSpeed = Add<AirSpeed>(Obj("AirSpeed", lowerMiddle, 1.5f, 1.5f));
		airSpeed.ponteiro1 = Obj("AirSpeedNeedle", airSpeed.gameObject).transform;
		airSpeed.airspeed = Text("AirSpeedDigits", airSpeed.gameObject, 0, -0.8f);
		airSpeed.SpeedIndicators = new TextMesh[7];
		airSpeed.IndicatorAngles = new int[7];
		// Seven labels 45 degrees apart on a unit circle. Label i gets angle -45·i and position
		// (sin, cos) of i·0.785 rad, so label 0 is at (0, 1), label 2 near (1, 0) and label 6, at
		// -270, near (-1, 0).
		for(int i = 0; i < 7; i++) {
			airSpeed.IndicatorAngles[i] = -45 * i;
			airSpeed.SpeedIndicators[i] = Text("AirSpeedLabel" + i, airSpeed.gameObject, (float)Math.Sin(i * 0.785f), (float)Math.Cos(i * 0.785f));
		}
		HeadingScript heading = Add<HeadingScript>(Obj("Heading", lowerMiddle, 4, 1.5f));
		heading.ponteiro = Obj("HeadingNeedle", heading.gameObject).transform;
		HorizonMeter horizon = Add<HorizonMeter>(Obj("Horizon", lowerMiddle, 6.5f, 1.5f));
		horizon.inclinometer = Obj("Inclinometer", Obj("HorizonRoll", horizon.gameObject));

		GameObject lowerRight = Placed("LowerRight", hud, ScreenPosition.LowerRight, hudCamera);
		Minimap minimap = Add<Minimap>(Obj("Minimap", lowerRight, -2.2f, 2.2f));
		minimap.mask = Obj("MinimapMask", minimap.gameObject);
		minimap.worldMap = Obj("WorldMap", minimap.gameObject);
		minimap.terrain = Obj("Terrain", minimap.worldMap);
		minimap.terrain.transform.localScale = new Vector3(2, 2, 1);
		minimap.playerPin = Obj("PIN_Player", minimap.gameObject);
		// The waypoint pin is a child of Terrain, so it takes Terrain's scale of 2. Its KeepScale
		// goes to both zoom buttons: ZoomIn (+0.5, at y 3) and ZoomOut (-0.5, at y 1.6).
		minimap.waypointPin = Obj("PIN_Waypoint", minimap.terrain);
		KeepScale waypointScale = Add<KeepScale>(minimap.waypointPin);
		foreach(float increment in new[] { 0.5f, -0.5f }) {
			ZoomButtons zoom = Button<ZoomButtons>(increment > 0 ? "ZoomIn" : "ZoomOut", lowerRight, -4.8f, increment > 0 ? 3 : 1.6f);
			zoom.terrain = minimap.terrain;
			zoom.increment = increment;
			zoom.waypoint = waypointScale;
		}

		// The cockpits: the first child holds the instrument slots, the second is the panel.
		GameObject[] cockpits = new GameObject[Planes.Length];
		for(int i = 0; i < cockpits.Length; i++) {
			GameObject cockpit = Obj("Cockpit" + Planes[i], hud);
			// Children keep the order they were added in, so Instruments, made before Panel, is
			// the cockpit's first child and Panel its second; making them in the other order swaps
			// their roles.
			GameObject slots = Obj("Instruments", cockpit);
			PositioningCockpit panel = Add<PositioningCockpit>(cockpit);
			panel.cockpitSize = new Vector2(16, 5);
			panel.position = ScreenPosition.LowerMiddle;
			panel.cam = hudCamera;
			panel.panel = Obj("Panel", cockpit);
			Add<MeshRenderer>(panel.panel);
			// Every cockpit's slots point at the same speedometer, altimeter and minimap objects;
			// only the minimap slot gets a gpsFrame, which is the minimap itself.
			Slot(slots, speedometer.gameObject, -4, null);
			Slot(slots, altimeter.gameObject, -2, null);
			Slot(slots, minimap.gameObject, 3, minimap.gameObject);
			cockpit.SetActive(false);
			cockpits[i] = cockpit;
		}

		CameraChangeController cameras = Add<CameraChangeController>(Obj("CameraChangeController"));
		cameras.HUDCamera = hudCamera;
		cameras.mainCamera = mainCamera;
		cameras.sceneCamera = sceneCamera;
		cameras.cockpitCessna = cockpits[0];
		cameras.cockpitBoeing747 = cockpits[1];
		cameras.cockpitBoeing767 = cockpits[2];
		cameras.cockpitA320 = cockpits[3];
		cameras.cockpitLearjet = cockpits[4];
		cameras.missionTip = tip.gameObject;
		cameras.gearAndThrottle = gearAndThrottle;
		// Both camera buttons live under CameraButtons, which the pause button holds as cameraBtn,
		// and they reach the controller through its GameObject.
		Button<ACT_NextCamera>("NextCamera", cameraButtons, 0.7f, 0).cameraChangeController = cameras.gameObject;
		Button<ACT_PreviowsCamera>("PreviowsCamera", cameraButtons, -0.7f, 0).cameraChangeController = cameras.gameObject;

		hudManager.hudItems = new GameObject[] { speedometer.gameObject, altimeter.gameObject, altimeterDial.gameObject, airSpeed.gameObject, heading.gameObject, horizon.gameObject, minimap.gameObject };
		MenuEditMode editMode = Add<MenuEditMode>(Obj("MenuEditMode"));
		editMode.globalCamera = mainCamera;
		editMode.hudCamera = hudCamera;
	}

	static void Slot(GameObject slots, GameObject instrument, float x, GameObject gpsFrame) {
		// A slot at (x, 1.5) inside Instruments, named Slot plus the instrument's name, with scale
		// 0.8 in x and y.
		CockpitInstrumentPosition slot = Add<CockpitInstrumentPosition>(Obj("Slot" + instrument.name, slots, x, 1.5f));
		slot.instrument = instrument;
		slot.myScale = new Vector3(0.8f, 0.8f, 1);
		slot.gpsFrame = gpsFrame;
	}

	/// <summary>The force scripts' scene: a rigidbody plane pushed by its forces, fed by the tilt.</summary>
	static void ForceTest() {
		// Only the player and AirplaneControls are built: no ground, runway, camera or HUD. The
		// player starts 100 above the origin with mass 100.
		GameObject player = Obj("Player", null, 0, 100, 0, "Player");
		Add<Rigidbody>(player).mass = 100;
		Add<Airplane>(player);
		Add<TesteForca>(player);
		Add<Profundor>(player);
		Add<Sustentacao>(player);
		Add<AirplaneControls>(Obj("AirplaneControls"));
	}
}
