using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game from the start's own scenes and plays it as a player would.</summary>
static class Play {

	public static void Start(int plane = 0, int mission = 0, string level = "FlightSim", int frames = 10) {
		ACT_Pause.isPaused = false;
		AirplaneControls.calibrationX = AirplaneControls.calibrationY = AirplaneControls.calibrationZ = 0;
		Scenes.Start(level, plane, mission);
		Engine.Frames(frames);
	}

	public static void Do(params string[] commands) {
		foreach(string c in commands) Assert.Equal("", Program.Run(c));
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Get<TextMesh>(name).text; }
	public static MoveAirplane Plane { get { return Get<MoveAirplane>("Player"); } }
	public static Transform Camera { get { return Find("Main Camera").transform; } }

	/// <summary>Where the HUD camera shows the object on the screen.</summary>
	public static Vector3 OnScreen(string name) {
		return Get<UnityEngine.Camera>("HUD Camera").WorldToScreenPoint(Find(name).transform.position);
	}

	/// <summary>Plays frames one at a time and tells which of the radio's calls played, on which frame and at what speed.</summary>
	public static List<string> Listen(int frames, int[] at = null, float[] speeds = null) {
		string[] names = { "ThisIsYourCaptain", "ClearToTakeOff", "PosTakeOff", "Cruze", "Landed" };
		AudioSource[] sources = names.Select(n => Get<AudioSource>(n)).ToArray();
		List<string> heard = new List<string>();
		for(int f = 1; f <= frames; f++) {
			Engine.Frames(1);
			for(int i = 0; i < names.Length; i++) {
				if(!sources[i].isPlaying) continue;
				if(at != null) at[heard.Count] = f;
				if(speeds != null) speeds[heard.Count] = Plane.speed;
				heard.Add(names[i]);
			}
		}
		return heard;
	}
}
