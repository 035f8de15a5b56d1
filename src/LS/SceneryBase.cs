using UnityEngine;

namespace com.dornetro.unityLibraries.LS {
	public interface ISceneryBase {
		void Initialize();
		void OnChangeScenery();
		void Loop();
	}

	/// <summary>
	/// A scenery owns one layout of Control.layouts, found by its name.
	/// </summary>
	public class SceneryBase {
		public GameObject layout;

		public SceneryBase(string layoutName) {
			layout = Control.layouts[layoutName];
		}

		public GameObject Find(string name) {
			return GameObjectUtils.FindAllChildrenGameObject(layout)[name];
		}
	}
}
