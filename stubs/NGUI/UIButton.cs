// Stand-in for NGUI's UIButtonColor, UIButton and UIEventTrigger (own code written from the game's calls, not the vendor's).
// A click reaches them as NGUI's does: SendMessage("OnClick"/"OnPress") to the object (see NGUIHost).
using System.Collections.Generic;
using UnityEngine;

[StandIn]
public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }
	protected State mState = State.Normal;

	public virtual void SetState(State state, bool instant) { mState = state; }
}

[StandIn]
public class UIButton : UIButtonColor
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool mIsEnabled = true;

	// NGUI turns the collider off; here a flag that a click respects
	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; SetState(value ? State.Normal : State.Disabled, false); }
	}

	void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

[StandIn]
public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onDragEnd = new List<EventDelegate>();

	void Fire(List<EventDelegate> list)
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = null; }
	}

	void OnPress(bool pressed) { Fire(pressed ? onPress : onRelease); }
	void OnClick() { Fire(onClick); }
	void OnDragEnd() { Fire(onDragEnd); }
}
