/*
 * Plays tower radio clips as the player's plane goes through a flight: two clips at speed
 * thresholds during the takeoff roll, one 300 frames after leaving the ground, a cruise clip every
 * 2500 airborne frames, and a landed clip once the plane has stopped on the ground. Until a plane
 * is found, it keeps searching the Player-tagged object for one of three plane components. The
 * played flags and counters reset after each landing so that the cycle can repeat.
 */
using UnityEngine;

public class ATC_AUDIO : MonoBehaviour {

	public float volume = 1;

	private BasicPlane player;

	public AudioSource thisIsYourCaptain;
	private bool playedThisIsYourCaptain = false;

	public AudioSource clearToTakeOff;
	private bool playedClearToTakeOff = false;

	public AudioSource posTakeOff;
	private bool playedPosTakeOff = false;
	private int ctdTakeOff;

	public AudioSource cruze;
	private int ctdCruze;

	public AudioSource landed;
	private bool playedLanded = false;
	private int ctdLanded;

	private int ctd = 0;
	
	// Use this for initialization
	void Start () {
		playedThisIsYourCaptain = false;

		thisIsYourCaptain.volume = volume;
		clearToTakeOff.volume = volume;
		posTakeOff.volume = volume;
		cruze.volume = volume;
		landed.volume = volume;
	}
	
	void Update () {

		ctd ++;



		if(player != null && ctd > 10){

			// Thresholds are fractions of takeoff speed converted to the internal 0–800 speed
			// scale: 40% here, 90% below, and 10% for the landed check.
			if(player.speed > player.SPEED_TAKE_OFF * 800f / player.SPEED_MAX * 0.4f 
			   && !playedThisIsYourCaptain 
			   && !thisIsYourCaptain.isPlaying
			   ){

				thisIsYourCaptain.Play();
				playedThisIsYourCaptain = true;
			}

			if(player.speed > player.SPEED_TAKE_OFF * 800f / player.SPEED_MAX * 0.9f 
			   && !playedClearToTakeOff
			   && !clearToTakeOff.isPlaying){
				clearToTakeOff.Play ();
				playedClearToTakeOff = true;
				playedLanded = false;
			}


			if(!player.isLanded){

				ctdTakeOff ++;
				if(!posTakeOff.isPlaying && ctdTakeOff == 300 && !playedPosTakeOff){
					posTakeOff.Play ();
					playedPosTakeOff = true;
				}
			}


			if(!player.isLanded && playedPosTakeOff) {
				ctdCruze ++;

				if(ctdCruze > 0 && ctdCruze % 2500 == 0){
					cruze.Play ();
				}
			}

			if( ctdCruze > 0 
			   && !playedLanded 
			   && player.isLanded 
			   && player.speed < (player.SPEED_TAKE_OFF * 800f / player.SPEED_MAX * 0.1f)){
				// The plane must stay slow on the ground for more than 20 frames before the landed
				// clip plays.
				ctdLanded ++;

				if(ctdLanded > 20){
				landed.Play ();

					playedLanded = true;
				}
			}


			if(playedLanded){
				playedClearToTakeOff = false;
				playedPosTakeOff = false;

				ctdTakeOff = 0;
				ctdCruze = 0;
				ctdLanded = 0;
			}
		} else {
			try{
				player = (FlyScriptMouse)GameObject.FindGameObjectWithTag("Player").GetComponent("FlyScriptMouse");
				
				if(player == null){
					player = (Airplane)GameObject.FindGameObjectWithTag("Player").GetComponent("Airplane");
				}	
				
				if(player == null){
					player = (MoveAirplane)GameObject.FindGameObjectWithTag("Player").GetComponent("MoveAirplane");
				}

				if(player != null){

					// A plane that is already moving when found skips the three takeoff clips.
					if(player.speed > 0){
						playedThisIsYourCaptain = true;
						playedClearToTakeOff = true;
						playedPosTakeOff = true;
					}									
				}				
			} catch { }
		}
	}
}
