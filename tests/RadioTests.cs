/*
 * Listens for the tower's radio calls with Play.Listen. It returns the names of the calls heard
 * over a frame span and can fill in the frame and speed of each call.
 */
using UnityEngine;
using Xunit;

public class RadioTests {

	[Fact]
	public void TheTowerCallsBeforeTakeOffAfterItAndInCruiseAndAPlaneFoundMovingSkipsTheFirstCalls() {
		Play.Start();
		MoveAirplane plane = Play.Plane;
		Play.Do("drag Lever 100");
		int[] at = new int[8];
		float[] speeds = new float[8];
		Assert.Equal(new[] { "ThisIsYourCaptain", "ClearToTakeOff" }, Play.Listen(1200, at, speeds));
		float takeOff = plane.velocidadeDecolagem;
		// Before take-off, the two calls come at 40 and 90 percent of take-off speed.
		Assert.InRange(speeds[0], takeOff * 0.4f, takeOff * 0.4f + 1);
		Assert.InRange(speeds[1], takeOff * 0.9f, takeOff * 0.9f + 1);
		while(plane.isLanded) Engine.Frames(1);
		Assert.Equal(new[] { "PosTakeOff", "Cruze" }, Play.Listen(2900, at));
		// After lift-off, PosTakeOff comes at frame 299 and Cruze 2499 frames later.
		Assert.Equal(299, at[0]);
		Assert.Equal(299 + 2499, at[1]);

		// Starting with the extra argument 0 leaves only Cruze to hear.
		Play.Start(0, 1, "FlightSim", 0);
		Assert.Equal(new[] { "Cruze" }, Play.Listen(2600));
	}

	[Fact]
	public void TheLandedCallFollowsASlowTouchdownAndTheSequenceStartsAgain() {
		Play.Start(0, 1);
		Play.Do("frames 2500", "drag Lever -100");
		int[] at = new int[8];
		Assert.Equal(new[] { "Landed" }, Play.Listen(1200, at));
		Assert.True(Play.Plane.isLanded && Play.Plane.speed < Play.Plane.velocidadeDecolagem * 0.1f);
		Play.Do("drag Lever 100");
		// Throttling up after the landed call starts the sequence again from ClearToTakeOff.
		Assert.Equal(new[] { "ClearToTakeOff", "PosTakeOff" }, Play.Listen(1800));
	}
}
