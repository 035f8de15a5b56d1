/*
 * Shows a tap effect on each primary mouse-button press. It reads the pointer position and eases
 * the Game layout's tapEffect sprite while it sits at that point. When the easing ends, it parks
 * the sprite at x 1500 with alpha reset.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class PointerScript : MonoBehaviour {
	
	void Update () {
		//PC用
		if (UnityEngine.Input.GetMouseButtonDown(0)) {
            Vector3 tapPoint = com.dornetro.unityLibraries.LS.Input.GetMousePosition();

            // Each eased value is written as the sprite's alpha. The tap point is also reapplied
            // every step.
            Easing.EasyStart("tapEffect", Easing.Type.Linear, 0.5f, 1f, 0f, (result) => {

				Control.layouts["Game"].transform.Find("tapEffect").localPosition = new Vector3(tapPoint.x, tapPoint.y, 0);
                Control.layouts["Game"].transform.Find("tapEffect").GetComponent<UISprite>().alpha = result;

			}, () => {
				// On completion the sprite is moved to x 1500 and alpha is restored to 1, so the
				// next tap starts from a full-alpha sprite.
				Control.layouts["Game"].transform.Find("tapEffect").localPosition = new Vector3(1500, 0, 0);
                Control.layouts["Game"].transform.Find("tapEffect").GetComponent<UISprite>().alpha = 1f;
			});
		}
	}
}
