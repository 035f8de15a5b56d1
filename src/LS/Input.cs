using UnityEngine;

namespace com.dornetro.unityLibraries.LS {
	public class Input {
		/// <summary>
		/// The mouse position in layout units, with the origin at the centre of the screen.
		/// </summary>
		public static Vector3 GetMousePosition() {
			Vector3 position = UnityEngine.Input.mousePosition;
			return new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f);
		}
	}
}
