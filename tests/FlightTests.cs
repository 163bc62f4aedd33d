/*
 * Checks flight behaviour end to end: the lever sets thrust, tilt commands steer, and
 * MoveAirplane's speed, landing flags and collision tag are sampled frame by frame. Mission setup,
 * pause, and the plain force scripts in the ForceTest scene are checked on their own starts.
 */
using UnityEngine;
using Xunit;

public class FlightTests {

	[Fact]
	public void FullThrottleTakesOffThenTiltPitchesRollsAndTurnsAndASlowPlaneSinks() {
		Play.Start();
		MoveAirplane plane = Play.Plane;
		Play.Do("drag Lever 100");
		int frames = 0;
		float before = 0, last = 0;
		// Steps one frame at a time while the plane is on the runway, capped at 3600 frames, and
		// keeps the speeds of the last two frames so the lift-off frame can be bracketed.
		for(; plane.isLandedOnRunway && frames < 3600; frames++) {
			before = last;
			last = plane.speed;
			Engine.Frames(1);
		}
		Assert.InRange(frames, 600, 3600);
		// Speed must cross velocidadeDecolagem on exactly the frame the plane leaves the runway.
		Assert.True(before <= plane.velocidadeDecolagem && last > plane.velocidadeDecolagem);
		Play.Do("frames 1");
		Assert.False(plane.isLanded);
		// getSpeed scales speed by 300/800 and truncates, so a speed of 400 reads 150.
		Assert.Equal((int)(plane.speed * 300 / 800), plane.getSpeed());

		float height = plane.transform.position.y;
		// Pitch tilt leaves the nose up: Euler x between 300 and 350 means -60 to -10 degrees. The
		// plane must also have climbed more than one unit.
		Play.Do("tilt 0.4 0 0", "frames 60", "tilt 0 0 0", "frames 60");
		Assert.InRange(plane.transform.eulerAngles.x, 300, 350);
		Assert.True(plane.transform.position.y > height + 1);

		float heading = plane.transform.eulerAngles.y;
		// A brief roll banks the plane, and the bank keeps changing the heading after the tilt
		// returns to zero.
		Play.Do("tilt 0 0 0.5", "frames 60", "tilt 0 0 0", "frames 60");
		Assert.InRange(plane.transform.eulerAngles.z, 300, 359);
		Assert.NotEqual(heading, plane.transform.eulerAngles.y, 0);

		// Cutting the throttle drops the plane below take-off speed within 120 frames while it is
		// still airborne, and it then loses height.
		Play.Do("drag Lever -100", "frames 120");
		height = plane.transform.position.y;
		Assert.True(plane.speed < plane.velocidadeDecolagem && !plane.isLanded);
		Play.Do("frames 30");
		Assert.True(plane.transform.position.y < height);
	}

	[Fact]
	public void SpeedStaysWithinTheScaleInADiveAndOnTheGround() {
		Play.Start(1, 1);
		MoveAirplane plane = Play.Plane;
		// A dive from 3000 units, with full nose-down tilt for 75 frames, must top out at exactly
		// the 800 cap over 1500 frames.
		plane.transform.position = new Vector3(0, 3000, 0);
		Play.Do("tilt -1 0 0", "frames 75", "tilt 0 0 0");
		float top = 0;
		for(int i = 0; i < 1500; i++) {
			Engine.Frames(1);
			top = System.Math.Max(top, plane.speed);
		}
		Assert.Equal(800, top);

		// With no throttle on the ground, speed rests at exactly 0 after 300 frames.
		Play.Start();
		Play.Do("frames 300");
		Assert.Equal(0, Play.Plane.speed);
	}

	[Fact]
	public void TouchdownOnARunwayWithTheGearDownLevelsThePlaneAndStartsTheParticles() {
		Play.Start(0, 1);
		MoveAirplane plane = Play.Plane;
		// Low throttle and a short roll bring the plane down onto Runway_SBJR within 600 frames.
		Play.Do("drag Lever -100", "tilt 0 0 0.1", "frames 10", "tilt 0 0 0", "frames 600");
		Assert.True(plane.isLanded && plane.isLandedOnRunway);
		Assert.Equal("Runway_SBJR", plane.tagCollided);
		// Touchdown sets pitch and roll to exactly zero, and the dust particles appear tilted into
		// the 300 to 360 degree range.
		Assert.Equal(0, plane.transform.eulerAngles.x);
		Assert.Equal(0, plane.transform.eulerAngles.z);
		GameObject dust = Play.Find("TouchdownDust");
		Assert.NotNull(dust);
		Assert.InRange(dust.transform.localEulerAngles.z, 300, 360);
	}

	[Fact]
	public void TouchdownWithTheGearUpOrOffTheRunwayIsTheWrongCollision() {
		Play.Start(0, 1);
		// After the two taps GEAR_UP is true, so this landing is gear-up and is tagged
		// WRONG_COLISION.
		Play.Do("tap Gear", "tap Gear", "drag Lever -100", "frames 600");
		Assert.True(ACT_GEAR.GEAR_UP && Play.Plane.isLanded);
		Assert.False(Play.Plane.isLandedOnRunway);
		Assert.Equal("WRONG_COLISION", Play.Plane.tagCollided);

		Play.Start(0, 1);
		// Moving the start 50 units sideways puts the touchdown off the runway, which is tagged
		// WRONG_COLISION as well.
		Play.Plane.transform.position += new Vector3(50, 0, 0);
		Play.Do("drag Lever -100", "frames 600");
		Assert.True(Play.Plane.isLanded);
		Assert.False(Play.Plane.isLandedOnRunway);
		Assert.Equal("WRONG_COLISION", Play.Plane.tagCollided);
	}

	[Fact]
	public void MissionSetupReachesEveryScriptThatReadsIt() {
		Play.Start(4, 1);
		MoveAirplane plane = Play.Plane;
		// These start arguments set max speed 860, take-off 220 and thrust 45*2*10. They start at
		// full throttle over SBJR at about 400 speed, with SBJR as the destination. The camera
		// follows FollowLearjet45.
		Assert.Equal(860, plane.SPEED_MAX);
		Assert.Equal(220, plane.SPEED_TAKE_OFF);
		Assert.Equal(45 * 2 * 10, plane.maxTrust);
		Assert.Equal(1, ACT_LEVER.throttle);
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBJR, MISSION_MANAGER.posicaoFinal);
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBJR.x, plane.transform.position.x);
		Assert.InRange(plane.speed, 390, 410);
		Play.Do("frames 20");
		Assert.Equal(MISSION_MANAGER.MISSION_TIP_LINE_1, Play.Text("TipLine1"));
		Assert.Equal("PlaneCamera", Play.Camera.parent.name);
		Assert.Equal("FollowLearjet45", Play.Get<PlaneCameraFollow>("PlaneCamera").target.name);

		Play.Start(3, 2);
		// These start arguments begin over SBCB with a zero destination and four engines.
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBCB.x, Play.Plane.transform.position.x);
		Assert.Equal(Vector3.zero, MISSION_MANAGER.posicaoFinal);
		Assert.Equal(4, Play.Plane.NUMBER_OF_ENGINES);
	}

	[Fact]
	public void ThePlaneStandsStillWhilePaused() {
		Play.Start(0, 1);
		Play.Do("tap Pause");
		Vector3 position = Play.Plane.transform.position;
		float speed = Play.Plane.speed;
		// While paused, a full tilt for 120 frames changes neither position nor speed.
		Play.Do("tilt 1 0 1", "frames 120");
		Assert.Equal(position, Play.Plane.transform.position);
		Assert.Equal(speed, Play.Plane.speed);
	}

	[Fact]
	public void ForceScriptsPushTheirRigidbody() {
		Play.Start(0, 0, "ForceTest");
		Rigidbody body = Play.Get<Rigidbody>("Player");
		float before = body.velocity.y;
		Play.Do("frames 1");
		float lift = Airplane.L;
		Assert.True(lift > 0);
		// One frame at 1/60 s must add (1 + L) / mass / 60 to vertical velocity: a unit force plus
		// the lift L.
		Assert.Equal(before + (1 + lift) / body.mass / 60, body.velocity.y, 4);

		Play.Do("tilt -0.5 0 0", "frames 1");
		before = body.velocity.y;
		Play.Do("frames 1");
		Assert.Equal(-0.5f, AirplaneControls.torqueX);
		// With torqueX at -0.5, the expected force adds a term -0.5*500*before/10 that depends on
		// the previous vertical velocity. For example, a before value of 2 subtracts 50.
		Assert.Equal(before + (1 - 0.5f * 500 * before / 10 + Airplane.L) / body.mass / 60, body.velocity.y, 4);
	}
}
