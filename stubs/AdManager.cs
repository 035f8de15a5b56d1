// Stand-in for the ad SDKs' manager: named ad views, each shown or hidden, with a position.
// Nothing is loaded or drawn.
using System.Collections.Generic;

public class AdManager {
	public class AdView {
		public bool shown;
		public float x;
		public float y;

		public void Move(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	static AdManager instance;
	public SortedDictionary<string, AdView> views = new SortedDictionary<string, AdView>();

	public static AdManager GetInstance() {
		if (instance == null) instance = new AdManager();
		return instance;
	}

	public void HideAll() {
		foreach (AdView view in views.Values) view.shown = false;
	}

	// Shows the named views and hides the others.
	public void ShowSelect(string[] names) {
		HideAll();
		foreach (string name in names) Get(name).shown = true;
	}

	public AdView Get(string name) {
		if (!views.ContainsKey(name)) views[name] = new AdView();
		return views[name];
	}
}
