// Stand-in for NGUI's widgets and containers: UIRect, UIWidget, UILabel, UISprite, UIAtlas, UIPanel, UISlider, UIGrid,
// UIScrollView, UICamera (own code written from the game's calls, not the vendor's). Nothing is drawn; the values are kept.
using System.Collections.Generic;
using UnityEngine;

[StandIn]
public class UIRect : MonoBehaviour
{
	float mAlpha = 1f;
	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

[StandIn]
public class UIWidget : UIRect
{
	protected Color mColor = Color.white;
	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
}

[StandIn]
public class UILabel : UIWidget
{
	string mText = "";
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

[StandIn]
public class UISprite : UIWidget
{
	public static UISprite cutOffRect;	// this game's NGUI: the clipping rectangle sprite (CutOffSprite)
	public UIAtlas atlas;
	public string spriteName;
}

[StandIn]
public class UIAtlas : MonoBehaviour
{
}

[StandIn]
public class UIPanel : UIRect
{
	public int depth;
	public Vector2 clipOffset;
}

[StandIn]
public class UISlider : MonoBehaviour
{
	float mValue = 1f;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	// as NGUI: a new value runs the onChange delegates (the host's "slide" is the player's drag)
	public float value
	{
		get { return mValue; }
		set { float v = Mathf.Clamp01(value); if (v == mValue) return; mValue = v; EventDelegate.Execute(onChange); }
	}
}

[StandIn]
public class UIGrid : MonoBehaviour
{
	const float cellWidth = 200f;	// NGUI's default cell; the game sets no other layout
	public bool repositionNow = false;

	void Update()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	// lays the children out in one row of cells (NGUI's default: horizontal, no line limit), keeping each one's z
	public void Reposition()
	{
		repositionNow = false;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			t.localPosition = new Vector3(cellWidth * i, 0f, t.localPosition.z);
		}
	}
}

[StandIn]
public class UIScrollView : MonoBehaviour
{
}

[StandIn]
public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> list = new List<UICamera>();
	public static bool isOverUI;	// whether the pointer is over a widget; the host sets it

	// the camera of the first UICamera
	public static Camera mainCamera
	{
		get
		{
			list.RemoveAll(c => c == null);
			return list.Count > 0 ? list[0].GetComponent<Camera>() : null;
		}
	}

	void Awake() { list.Add(this); }
}
