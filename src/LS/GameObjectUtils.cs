using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS {
	public class GameObjectUtils {
		/// <summary>
		/// Every descendant by its name; where a name repeats, the later one replaces the earlier.
		/// </summary>
		public static Dictionary<string, GameObject> FindAllChildrenGameObject(GameObject parent) {
			return FindAllChildrenGameObject(parent.transform);
		}

		public static Dictionary<string, GameObject> FindAllChildrenGameObject(Transform parent) {
			Dictionary<string, GameObject> found = new Dictionary<string, GameObject>();
			AddChildren(parent, found);
			return found;
		}

		static void AddChildren(Transform parent, Dictionary<string, GameObject> found) {
			foreach (Transform child in parent) {
				found[child.gameObject.name] = child.gameObject;
				AddChildren(child, found);
			}
		}
	}
}
