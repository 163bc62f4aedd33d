using UnityEngine;

/// <summary>
/// The chosen plane's figures, speeds in km/h, and the airports' world positions, 1 unit = 5 m, x
/// east, z north, from Santos Dumont (SBRJ).
/// </summary>
public class GAME_CONFIG {

	public static float ALFA_ATTACT_ANGLE_WING_NORMAL;
	public static float ALFA_ATTACT_ANGLE_MAX;
	public static float ALFA_ATTACT_ANGLE_DECOLAGEM;
	public static float MASS;
	public static float WING_AREA;
	public static float SPEED_TAKE_OFF;
	public static float SPEED_MAX;
	public static float COEFICIENTE_ARRASTO;
	public static float TRUST_ENGINE;
	public static int NUMBER_OF_ENGINES;
	public static float NEGATIVE_L;

	public static Vector3 AIRPORT_POS_SBRJ = new Vector3(0, 0, 0);
	public static Vector3 AIRPORT_POS_SBGL = new Vector3(-1795, 0, 2225);
	public static Vector3 AIRPORT_POS_SBJR = new Vector3(-4244, 0, -1703);
	public static Vector3 AIRPORT_POS_SDMC = new Vector3(6815, 0, -199);
	public static Vector3 AIRPORT_POS_SDSK = new Vector3(13660, 0, -425);
	public static Vector3 AIRPORT_POS_SBCB = new Vector3(22331, 0, -248);

	// One row a plane, in "playerPlane" order: angle of attack of the wing, its maximum and at
	// take-off (degrees), MASS (kg), WING_AREA (m2), SPEED_TAKE_OFF, SPEED_MAX, COEFICIENTE_ARRASTO,
	// TRUST_ENGINE, NUMBER_OF_ENGINES, NEGATIVE_L.
	private static float[,] PLANES = {
		{ 2f, 15f, 10f,   1111f,  16.2f, 100f, 300f, 0.027f, 20f, 1, 0f },	// Cessna
		{ 2f, 14f,  9f, 333400f, 511.0f, 290f, 990f, 0.022f, 60f, 4, 0f },	// Boeing 747
		{ 2f, 14f,  9f, 186880f, 283.3f, 260f, 910f, 0.024f, 55f, 2, 0f },	// Boeing 767
		{ 2f, 14f,  9f, 275000f, 361.6f, 280f, 930f, 0.023f, 58f, 4, 0f },	// A340
		{ 2f, 15f, 10f,   9752f,  28.9f, 220f, 860f, 0.025f, 45f, 2, 0f }	// Learjet 45
	};

	static GAME_CONFIG() {
		setPlane(0);
	}

	public static void setPlane(int plane) {
		ALFA_ATTACT_ANGLE_WING_NORMAL = PLANES[plane, 0];
		ALFA_ATTACT_ANGLE_MAX = PLANES[plane, 1];
		ALFA_ATTACT_ANGLE_DECOLAGEM = PLANES[plane, 2];
		MASS = PLANES[plane, 3];
		WING_AREA = PLANES[plane, 4];
		SPEED_TAKE_OFF = PLANES[plane, 5];
		SPEED_MAX = PLANES[plane, 6];
		COEFICIENTE_ARRASTO = PLANES[plane, 7];
		TRUST_ENGINE = PLANES[plane, 8];
		NUMBER_OF_ENGINES = (int)PLANES[plane, 9];
		NEGATIVE_L = PLANES[plane, 10];
	}
}
