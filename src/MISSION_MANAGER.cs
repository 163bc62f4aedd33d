using UnityEngine;

/// <summary>
/// Sets up the chosen plane and mission for every script that reads them, and puts the Player at
/// the mission's start.
/// </summary>
public class MISSION_MANAGER : MonoBehaviour {

	public static int plane;
	public static float INITIAL_SPEED;
	public static float INITIAL_THROTTLE;
	public static Vector3 posicaoFinal;
	public static string MISSION_TIP_LINE_1;
	public static string MISSION_TIP_LINE_2;

	void Awake () {
		plane = PlayerPrefs.GetInt("playerPlane");
		BotaoMissionManager.missaoSelecionada = PlayerPrefs.GetInt("Mission");

		GAME_CONFIG.setPlane(plane);

		Vector3 posicaoInicial;

		// Runways run north; a take-off starts near the south end of one, on the ground.
		switch(BotaoMissionManager.missaoSelecionada) {
		case 1:
			posicaoInicial = GAME_CONFIG.AIRPORT_POS_SBJR + new Vector3(0, 15, -300);
			INITIAL_SPEED = 400;
			INITIAL_THROTTLE = 1;
			posicaoFinal = GAME_CONFIG.AIRPORT_POS_SBJR;
			MISSION_TIP_LINE_1 = "Aproximacao em Jacarepagua (SBJR).";
			MISSION_TIP_LINE_2 = "Reduza a potencia e pouse na pista.";
			break;
		case 2:
			posicaoInicial = GAME_CONFIG.AIRPORT_POS_SBCB + new Vector3(0, 0.5f, -140);
			INITIAL_SPEED = 0;
			INITIAL_THROTTLE = 0;
			posicaoFinal = Vector3.zero;
			MISSION_TIP_LINE_1 = "Voo livre a partir de Cabo Frio (SBCB).";
			MISSION_TIP_LINE_2 = "Pouse onde quiser.";
			break;
		default:
			posicaoInicial = GAME_CONFIG.AIRPORT_POS_SBRJ + new Vector3(0, 0.5f, -140);
			INITIAL_SPEED = 0;
			INITIAL_THROTTLE = 0;
			posicaoFinal = GAME_CONFIG.AIRPORT_POS_SBGL;
			MISSION_TIP_LINE_1 = "Decole do Santos Dumont (SBRJ).";
			MISSION_TIP_LINE_2 = "Pouse no Galeao (SBGL).";
			break;
		}

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.transform.position = posicaoInicial;
		player.transform.rotation = Quaternion.identity;
	}

	void Start () {
		CameraChangeController.sharedInstance().setup();
	}
}
