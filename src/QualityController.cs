/*
 * Keeps the chosen graphic level and makes the last awakened QualityController reachable
 * statically.
 */
using UnityEngine;

public enum GraphicLevel {
	LOW,
	MID,
	HIGH
}

public class QualityController : MonoBehaviour {

	public GraphicLevel graphicLevel;

	private static QualityController instance;

	void Awake () {
		instance = this;
	}

	public static QualityController sharedInstance() {
		return instance;
	}
}
