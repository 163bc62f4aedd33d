/*
 * Drives the game from text commands. Main starts the chosen level through Scenes.Start, using
 * FlightSim, plane 0 and mission 0 when arguments are missing. It then passes each standard-input
 * line to Run and prints the reply. Run maps the first word to one of these: a tilt, a touch or
 * click, a number of frames, a state report, a reload in edit mode, or a field set or method call
 * by reflection. Touches go through Input.mousePosition and mouseHeld, with one engine frame after
 * every change, so the scripts see the press, each move and the release in separate frames.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- [LEVEL] [PLANE] [MISSION], then one command a line on
/// standard input.
/// </summary>
public static class Program {

	public static void Main(string[] args) {
		Scenes.Start(args.Length > 0 ? args[0] : "FlightSim", args.Length > 1 ? int.Parse(args[1]) : 0, args.Length > 2 ? int.Parse(args[2]) : 0);
		string line;
		while((line = Console.ReadLine()) != null) Console.Write(Run(line));
	}

	public static string Run(string line) {
		// Empty words are dropped, so "tilt  0  1 0" gives four words, and a blank line returns
		// nothing.
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if(a.Length == 0) return "";
		// Only unknown objects, fields, methods or enum names (all ArgumentException) and too few
		// words are answered here; any other exception, such as a FormatException from Number,
		// leaves Run.
		try {
			switch(a[0]) {
			case "tilt": Input.acceleration = new Vector3(Number(a[1]), Number(a[2]), Number(a[3])); return "";
			case "tap": Drag(Find(a[1]), 0); return "";
			case "drag": Drag(Find(a[1]), Number(a[2])); return "";
			case "click": Press(new Vector3(Number(a[1]), Number(a[2]), 0)); Release(); return "";
			case "frames": Engine.Frames(int.Parse(a[1])); return "";
			case "show": return Show();
			case "editor": Editor(); return "";
			case "set": Set(Find(a[1]), a[2], a[3]); return "";
			case "send": Send(Find(a[1]), a[2], a.Length > 3 ? a[3] : null); return "";
			default: return "unknown command: " + a[0] + "\n";
			}
		} catch(ArgumentException e) {
			return e.Message + "\n";
		} catch(IndexOutOfRangeException) {
			return "missing arguments: " + line + "\n";
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses with a dot whatever the system locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find(string name) {
		GameObject go = GameObject.Find(name);
		if(go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	/// <summary>Touches the object where a camera shows it, moves the touch dy pixels up over ten frames, lets go.</summary>
	public static void Drag(GameObject target, float dy) {
		// Takes the first camera that shows the object in front of it and inside the screen. When
		// none does, FirstOrDefault gives (0, 0, 0), and the touch lands on the bottom-left
		// corner.
		Vector3 p = Camera.allCameras.Select(c => c.WorldToScreenPoint(target.transform.position))
			.FirstOrDefault(s => s.z > 0 && s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height);
		Press(p);
		// Each of the ten frames moves dy/10: dy 50 moves 5 pixels a frame, so with press and
		// release the drag takes twelve frames. With dy 0 the loop is skipped, which is how tap
		// works.
		for(int i = 0; dy != 0 && i < 10; i++) {
			Input.mousePosition += new Vector3(0, dy / 10, 0);
			Engine.Frames(1);
		}
		Release();
	}

	static void Press(Vector3 screenPoint) {
		Input.mousePosition = screenPoint;
		Input.mouseHeld = true;
		Engine.Frames(1);
	}

	static void Release() {
		Input.mouseHeld = false;
		Engine.Frames(1);
	}

	/// <summary>Opens the level afresh in the editor, where only the scripts that run in edit mode run.</summary>
	static void Editor() {
		Application.isPlaying = false;
		Application.LoadLevel(Application.loadedLevelName);
		Engine.Frames(1);
	}

	/// <summary>Sets a field of one of the object's components, as the Inspector would.</summary>
	static void Set(GameObject go, string field, string value) {
		// Components are tried in order, Transform first, and the first with a public field of
		// that name wins. Values convert only to what Enum.Parse or Convert.ChangeType can make,
		// such as enums by name, numbers, bool and string.
		foreach(Component c in go.GetComponents(typeof(Component))) {
			FieldInfo f = c.GetType().GetField(field);
			if(f != null) {
				f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
				return;
			}
		}
		throw new ArgumentException("no field " + field + " on " + go.name);
	}

	/// <summary>Calls a public method of one of the object's components, as a message would; an argument names an object or is a value.</summary>
	static void Send(GameObject go, string method, string argument) {
		foreach(Component c in go.GetComponents(typeof(Component))) {
			MethodInfo m = c.GetType().GetMethod(method);
			if(m != null) {
				ParameterInfo[] p = m.GetParameters();
				// Only the first parameter gets a value: a GameObject parameter is looked up by
				// name with Find, and any other is converted from the text.
				m.Invoke(c, p.Length == 0 ? null : new[] { p[0].ParameterType == typeof(GameObject) ? Find(argument) : Convert.ChangeType(argument, p[0].ParameterType, CultureInfo.InvariantCulture) });
				return;
			}
		}
		throw new ArgumentException("no method " + method + " on " + go.name);
	}

	static string Show() {
		StringBuilder s = new StringBuilder();
		s.AppendLine("level: " + Application.loadedLevelName);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player != null) {
			BasicPlane plane = player.GetComponent<BasicPlane>();
			MoveAirplane move = plane as MoveAirplane;
			s.AppendLine("player: position " + player.transform.position + " rotation " + player.transform.eulerAngles + " speed " + plane.getSpeed() + " km/h landed " + plane.isLanded
				+ (move != null ? " onRunway " + move.isLandedOnRunway + " tagCollided " + move.tagCollided : ""));
		}
		s.AppendLine("throttle: " + ACT_LEVER.throttle + " gear: " + (ACT_GEAR.GEAR_UP ? "up" : "down") + " paused: " + ACT_Pause.isPaused);
		GameObject mainCamera = GameObject.Find("Main Camera");
		if(mainCamera != null) {
			Transform parent = mainCamera.transform.parent;
			s.AppendLine("camera: " + (parent != null ? parent.name : "none") + " fov " + mainCamera.GetComponent<Camera>().fieldOfView);
		}
		s.AppendLine("cameras on: " + string.Join(", ", Camera.allCameras.Select(c => c.name)));
		// Only text on active objects is listed, so PausedText is left out while its parent Fade
		// is inactive.
		foreach(TextMesh text in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
			s.AppendLine(text.name + ": " + text.text);
		return s.ToString();
	}
}
