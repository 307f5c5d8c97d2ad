// Stand-in only (not NGUI): what the host and tests use to act as the player's finger on NGUI objects. A touch reaches
// an object as in NGUI's UICamera: SendMessage to it, so its UIButton / UIEventTrigger delegates run and any OnClick /
// OnPress of the game's own scripts on it is called.
using UnityEngine;

public static class NGUIHost
{
	// false (and nothing happens) when the object is missing, inactive, or a disabled button (NGUI would not hit it)
	static bool CanTouch(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		UIButton b = go.GetComponent<UIButton>();
		return b == null || b.isEnabled;
	}

	// a click: UIButton.onClick and UIEventTrigger.onClick delegates and the game's own OnClick receivers, in component order
	public static bool Click(GameObject go)
	{
		if (!CanTouch(go)) return false;
		go.SendMessage("OnClick");
		return true;
	}

	// press (true) / release (false): UIEventTrigger.onPress / onRelease, and OnPress(bool) receivers
	public static bool Press(GameObject go, bool pressed)
	{
		if (!CanTouch(go)) return false;
		go.SendMessage("OnPress", pressed);
		return true;
	}

	// what a prefab's inspector does: target.method (public or private, one GameObject/obj parameter at most) added to the
	// object's UIButton.onClick (a UIButton is added when it has none); the parameter, if any, is the button's object
	public static EventDelegate Wire(GameObject button, MonoBehaviour target, string method)
	{
		UIButton b = button.GetComponent<UIButton>();
		if (b == null) b = button.AddComponent<UIButton>();
		EventDelegate d = new EventDelegate(target, method);
		if (d.parameters.Length > 0) d.parameters[0] = new EventDelegate.Parameter { obj = button };
		b.onClick.Add(d);
		return d;
	}
}
