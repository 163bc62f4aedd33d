/*
 * On its first frame, loads whichever level SceneToLoad names.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {

	public static string SceneToLoad;

	void Start () {
		Application.LoadLevel(SceneToLoad);
	}
}
