using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FlyingTests {

	[Fact]
	public void FullThrottleOnTheRunwayTakesOffWithinAMinute() {
		Engine.Reset();
		GameObject runway = new GameObject("Runway");
		runway.tag = "Runway_SBRJ";
		BoxCollider box = runway.AddComponent<BoxCollider>();
		box.center = new Vector3(0, -50, 0);
		box.size = new Vector3(10, 100, 400);
		GameObject particles = new GameObject("LandingParticles");
		particles.tag = "LandingParticles";
		particles.AddComponent<LandingParticleManager>().particulas = new GameObject("Dust");
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		MoveAirplane plane = player.AddComponent<MoveAirplane>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>().size = new Vector3(2, 1.2f, 4);
		new GameObject("MISSION_MANAGER").AddComponent<MISSION_MANAGER>();
		new GameObject("AirplaneControls").AddComponent<AirplaneControls>();
		ACT_LEVER.throttle = 1;

		Engine.Frames(3600);

		Assert.True(plane.getSpeed() > GAME_CONFIG.SPEED_TAKE_OFF);
		Assert.False(plane.isLanded);
	}
}
