/*
 * Covers the pause menu and scene changes. Tapping Pause, Resume, Restart and Mainmenu is checked
 * against time scale, audio pause, HUD visibility, the banner ad and the level loaded. The ads
 * test scene's buttons are checked as well.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void PauseStopsTimeAndAudioShowsTheFadeHidesTheButtonsAndBannerAndResumeUndoesIt() {
		Play.Start();
		Play.Do("tap Pause");
		Assert.True(ACT_Pause.isPaused && AudioListener.pause);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Find("Fade"));
		Assert.False(Play.Get<Renderer>("Pause").enabled);
		Assert.Null(Play.Find("NextCamera"));
		Assert.False(AdController.bannerShowing);
		// With timeScale at 0, Time.time stays the same over 30 frames.
		float time = Time.time;
		Play.Do("frames 30");
		Assert.Equal(time, Time.time);

		Play.Do("tap Resume");
		Assert.False(ACT_Pause.isPaused || AudioListener.pause);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Play.Find("Fade"));
		Assert.True(Play.Get<Renderer>("Pause").enabled);
		Assert.NotNull(Play.Find("NextCamera"));
		Assert.True(AdController.bannerShowing);
	}

	[Fact]
	public void RestartSavesTheMissionAndLoadsTheFlightAgainWithTheSamePlane() {
		Play.Start(3, 2);
		Play.Do("drag Lever 100", "frames 300", "tap Pause");
		// Mission is set to 0 first, so reading 2 afterwards proves Restart stored the current
		// mission.
		PlayerPrefs.SetInt("Mission", 0);
		Play.Do("tap Restart");
		Assert.Equal("FlightSim", LoadingScene.SceneToLoad);
		Assert.Equal("FlightSim", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Play.Do("frames 10");
		Assert.False(ACT_Pause.isPaused);
		Assert.Equal(1, Time.timeScale);
		// The reloaded flight puts the plane 0.5 up and 140 back from SBCB at zero throttle, with
		// the same four-engine art.
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBCB + new Vector3(0, 0.5f, -140), Play.Plane.transform.position);
		Assert.Equal(0, ACT_LEVER.throttle);
		Assert.Equal("fourEngine", Play.Find("Throttle").renderer.material.name);
	}

	[Fact]
	public void MainMenuUnpausesAndGoesThroughTheLoadingSceneToTheMenu() {
		Play.Start();
		// TELA_MENU is preset to 3, so reading 0 with a default of 3 proves the menu wrote 0.
		PlayerPrefs.SetInt("TELA_MENU", 3);
		Play.Do("tap Pause", "tap Mainmenu");
		Assert.Equal("MainMenu", LoadingScene.SceneToLoad);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("TELA_MENU", 3));
		Assert.False(ACT_Pause.isPaused);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheAdsTestScreensButtonsShowAnInterstitialAndShowAndHideTheBanner() {
		Play.Start(0, 0, "AdTest");
		// The banner starts hidden. The click at y 670 shows an interstitial, 580 shows the
		// banner, 490 hides it, and the click at x 400 adds no interstitial.
		AdController.bannerShowing = false;
		int shown = AdController.interstitialsShown;
		Play.Do("click 130 670");
		Assert.Equal(shown + 1, AdController.interstitialsShown);
		Play.Do("click 130 580");
		Assert.True(AdController.bannerShowing);
		Play.Do("click 130 490", "click 400 670");
		Assert.False(AdController.bannerShowing);
		Assert.Equal(shown + 1, AdController.interstitialsShown);
	}
}
