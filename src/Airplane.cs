using UnityEngine;

/// <summary>
/// Rigidbody plane: each physics step its speed is its rigidbody's and L is its lift, which
/// Sustentacao applies.
/// </summary>
public class Airplane : BasicPlane {

	public static float L;

	private static float RHO = 1.22f;

	void FixedUpdate () {
		speed = rigidbody.velocity.magnitude;

		// Thin-wing lift coefficient, 2 pi times the angle of attack in radians.
		float coeficienteSustentacao = 2 * Mathf.PI * GAME_CONFIG.ALFA_ATTACT_ANGLE_WING_NORMAL * Mathf.Deg2Rad;

		L = 0.5f * RHO * speed * speed * GAME_CONFIG.WING_AREA * coeficienteSustentacao;
	}
}
