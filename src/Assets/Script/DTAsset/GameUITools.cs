/*
 * Static helpers for UI scripts: they find named children under a parent GameObject, fetch their
 * uGUI components, wire click, press, release and value-change callbacks, set sprites and text,
 * reparent objects with a reset local transform, and do small 2D distance and position maths. The
 * component getters all go through GetGameObject, so a missing child logs one error and yields
 * null. A null parent returns null without logging. SceneID is a single process-wide value that
 * any caller can read or overwrite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public static class GameUITools
{

	/// <summary>
	/// Shared by every caller; nothing here resets it, so it holds the last value passed to
	/// setSceneID.
	/// </summary>
	public static int SceneID = 0;

	public static int getSceneID()
	{
		return SceneID;
	}
	
	public static void setSceneID(int num)
	{
		SceneID = num;
	}


	// ////////////////////////////////
	// 获取自定义的transform
	// ////////////////////////////////
	public static RectTransform GetTransform(string name, GameObject parent)
	{
		if (parent == null)
		{
			return null;
		}
		// Transform.Find searches only direct children, but it also accepts a slash-separated path
		// such as "a/b" for deeper nodes.
		Transform trans = parent.transform.Find(name);
		if (trans == null)
		{
			Debug.LogError(string.Format("{0} GetTransform {1} error!", parent.name, name));
			return null;
		}
		RectTransform rt = trans.GetComponent<RectTransform>();
		// Adding a RectTransform replaces the plain Transform on that object, so the caller always
		// gets a RectTransform back when the child exists.
		if (rt == null)
		{
			rt = trans.gameObject.AddComponent<RectTransform>();
		}
		return rt;
	}

	// ////////////////////////////////
	// 获取对应transform上的物体
	// ////////////////////////////////
	public static GameObject GetGameObject(string name, GameObject parent)
	{
		if (parent == null)
		{
			return null;
		}
		Transform trans = parent.transform.Find(name);
		if (trans == null)
		{
			Debug.LogError(string.Format("{0} GetGameObject {1} error!", parent.name, name));
			return null;
		}
		return trans.gameObject;
	}

	// ////////////////////////////////
	// 获取对应物体上的组件
	// ////////////////////////////////
	public static Image GetImage(string name, GameObject parent)
	{
		GameObject go = GetGameObject(name, parent);
		if (go != null)
		{
			// Returns null both when the child is missing and when it lacks an Image; a caller
			// can't tell these cases apart.
			return go.GetComponent<Image>();
		}
		return null;
	}

	public static Text GetText(string name, GameObject parent)
	{
		GameObject go = GetGameObject(name, parent);
		if (go != null)
		{
			return go.GetComponent<Text>();
		}
		return null;
	}

	public static Button GetButton(string name, GameObject parent)
	{
		GameObject go = GetGameObject(name, parent);
		if (go != null)
		{
			return go.GetComponent<Button>();
		}
		return null;
	}

	public static Slider GetSlider(string name, GameObject parent)
	{
		GameObject go = GetGameObject(name, parent);
		if (go != null)
		{
			return go.GetComponent<Slider>();
		}
		return null;
	}

	// ////////////////////////////////
	// 设置Text
	// ////////////////////////////////
	public static Color GetTextColor(Text text)
	{
		return text.color;
	}
	
	public static void SetTextColor(Text text, Color color)
	{
		text.color = color;
	}


	// ////////////////////////////////
	// 设置UI回调
	// ////////////////////////////////
	public static void AddButtonLisenter(GameObject go, UnityAction call)
	{
		Button btn = go.GetComponent<Button>();
		if (btn != null)
		{
			// Clearing first means repeated calls leave only the newest runtime listener.
			// Listeners assigned in the Inspector are persistent and aren't removed by
			// RemoveAllListeners.
			btn.onClick.RemoveAllListeners();
			btn.onClick.AddListener(call);
		}
	}

	//按下事件
	public static void AddButtonDownLisenter(GameObject go, UnityAction<BaseEventData> action)
	{
		EventTrigger trigger = go.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = go.AddComponent<EventTrigger>();
		}
		// Each call appends a new PointerDown entry and never removes old ones, so calling it
		// twice fires the action twice per press.
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback = new EventTrigger.TriggerEvent();
		entry.callback.AddListener(action);
		trigger.triggers.Add(entry);
	}

	//弹起事件
	public static void AddButtonUpLisenter(GameObject go, UnityAction<BaseEventData> action)
	{
		EventTrigger trigger = go.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = go.AddComponent<EventTrigger>();
		}
		// Same as the press version but for PointerUp; entries also pile up on repeated calls.
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.PointerUp;
		entry.callback = new EventTrigger.TriggerEvent();
		entry.callback.AddListener(action);
		trigger.triggers.Add(entry);
	}


	// ////////////////////////////////
	// 设置滑动条回调
	// ////////////////////////////////
	public static void AddSliderLisenter(GameObject go, UnityAction<float> action)
	{
		Slider slider = go.GetComponent<Slider>();
		if (slider != null)
		{
			// Unlike the button helper, this appends without clearing, and a missing Slider is
			// ignored silently.
			slider.onValueChanged.AddListener(action);
		}
	}

	public static void AddInputFiledLisenter(GameObject go, UnityAction<string> action)
	{
		InputField inputField = go.GetComponent<InputField>();
		if (inputField != null)
		{
			inputField.onValueChanged.AddListener(action);
		}
	}




	// ////////////////////////////////
	// 设置开关回调
	// ////////////////////////////////
	public static void AddToggleLisenter(GameObject go,UnityAction<bool> action)
	{
		Toggle toggle = go.GetComponent<Toggle>();
		if (toggle != null)
		{
			toggle.onValueChanged.AddListener(action);
		}
	}


	// ////////////////////////////////
	// 设置精灵图
	// ////////////////////////////////
	public static Image SetImageSprite(GameObject go, UnityEngine.Sprite sprite)
	{
		if (go == null)
		{
			return null;
		}
		Image image = go.GetComponent<Image>();
		if (image == null)
		{
			// A missing Image logs an error naming the object and returns null; a null object
			// returns null without logging.
			Debug.LogError(string.Format("{0} not has img!", go.name));
			return null;
		}
		image.sprite = sprite;

		return image;
	}

	// ////////////////////////////////
	// 设置文本
	// ////////////////////////////////
	public static Text SetText(GameObject go, string text)
	{
		if (go == null)
		{
			return null;
		}
		Text ctext = go.GetComponent<Text>();
		if (ctext == null)
		{
			Debug.LogError(string.Format("{0} not has text!", go.name));
			return null;
		}
		ctext.text = text;

		return ctext;
	}	
	
	public static Text SetText(string name,string text,GameObject parent)
	{
		// A missing child is logged by GetGameObject, and SetText then returns null for the null
		// object without a second log.
		GameObject go = GetGameObject(name, parent);
		return SetText(go, text);
	}
	// ////////////////////////////////
	// 添加子物体
	// ////////////////////////////////
	public static void AddChild(GameObject parent, GameObject child)
	{
		if (parent != null && child != null)
		{
			// Assigning parent keeps the world position, so the next three lines are needed to put
			// the child at the parent's origin with no rotation and unit scale.
			child.transform.parent = parent.transform;
			child.transform.localPosition = Vector3.zero;
			child.transform.localRotation = Quaternion.identity;
			child.transform.localScale = Vector3.one;
			// Only the child's own layer changes; its descendants keep their layers.
			child.layer = parent.layer;
		}
	}

	// ////////////////////////////////
	// 计算两2D物体间距离
	// ////////////////////////////////
	public static float Distance2D(Vector3 a, Vector3 b)
	{
		// Z is ignored: for (0,0,5) and (3,4,-2) the result is sqrt(9+16) = 5.
		return Mathf.Sqrt(DistanceSquared2D(a, b));
	}

	/// <summary>
	/// Returns the squared distance without the square root, which is enough when only comparing
	/// distances.
	/// </summary>
	public static float DistanceSquared2D(Vector3 a, Vector3 b)
	{
		return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y);
	}



	// ////////////////////////////////
	// 设置x
	// ////////////////////////////////
	public static void SetPosX(Transform t,float x)
	{
		if (t == null)
		{
			return;
		}
		// localPosition returns a copy of the struct, so the code edits the copy and assigns it
		// back; assigning to t.localPosition.x directly won't compile.
		Vector3 t1 = t.localPosition;
		t1.x = x;
		t.localPosition = t1;
	}

	// ////////////////////////////////
	// 设置y
	// ////////////////////////////////
	public static void SetPosY(Transform t, float y)
	{
		if (t == null)
		{
			return;
		}
		Vector3 t1 = t.localPosition;
		t1.y = y;
		t.localPosition = t1;
	}



}
