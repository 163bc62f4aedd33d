using UnityEngine;

namespace ScreenPlacement {

	public static class ScreenPlacementExtension {

		/// <summary>
		/// Puts the transform at that anchor of the camera's view, at the distance in front of the
		/// camera where it already stands.
		/// </summary>
		public static void ScreenPlacement(this Transform transform, ScreenPosition position, Camera cam) {
			int anchor = (int)position;
			float distance = Vector3.Dot(transform.position - cam.transform.position, cam.transform.forward);
			transform.position = cam.ViewportToWorldPoint(new Vector3((anchor % 3) * 0.5f, 1 - (anchor / 3) * 0.5f, distance));
		}
	}
}
