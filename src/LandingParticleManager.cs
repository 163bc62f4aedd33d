using UnityEngine;

public class LandingParticleManager : MonoBehaviour {

	public GameObject particulas;

	/// <summary>
	/// Turns the touchdown effect to the plane's roll and switches it on.
	/// </summary>
	public void ativarParticulas(float roll) {
		particulas.transform.localEulerAngles = new Vector3(0, 0, roll);
		particulas.SetActive(true);
	}
}
