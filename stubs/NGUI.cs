// Stand-in for NGUI, the UI kit: a sprite's name and alpha, a label's text, the click listener and
// the trigger enum. Nothing is drawn.
using UnityEngine;

public class UISprite : Component {
	public string spriteName = "";
	public float alpha = 1f;
}

public class UILabel : Component {
	public string text = "";
}

public class UIEventListener : Component {
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UIButtonMessage : Component {
	public enum Trigger { OnClick }
}
