/*
 * Declares a BasicPlane subclass that adds nothing, so it behaves as BasicPlane.
 */
using UnityEngine;

public class FlyScriptMouse : BasicPlane {
}
