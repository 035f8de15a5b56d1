using UnityEngine;

namespace com.dornetro.unityLibraries.LS {
	public class ImageUtils {
		public static void ChangeSprite(GameObject target, string spriteName) {
			target.GetComponent<UISprite>().spriteName = spriteName;
		}

		public static void ChangeSprite(Transform target, string spriteName) {
			ChangeSprite(target.gameObject, spriteName);
		}

		/// <summary>
		/// The decimal digits of value, right-aligned: the last transform shows the ones as
		/// "number_" + digit, and the places in front of the number show "dummy".
		/// </summary>
		public static void SetImageNumbers(int value, Transform[] digits) {
			string text = value.ToString();
			for (int i = 0; i < digits.Length; i++) {
				int place = text.Length - digits.Length + i;
				ChangeSprite(digits[i], place >= 0 ? "number_" + text[place] : "dummy");
			}
		}
	}
}
