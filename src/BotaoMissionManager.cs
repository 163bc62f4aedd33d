using UnityEngine;

public class BotaoMissionManager : MonoBehaviour {

	/// <summary>
	/// The mission chosen in the menu.
	/// </summary>
	public static int missaoSelecionada = 0;
}
