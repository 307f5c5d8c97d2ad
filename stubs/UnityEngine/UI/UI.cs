// Stand-in for UnityEngine.UI (uGUI; own code written from the game's calls, not Unity's): the members GameDateShare and
// GameUITools use (Text, Image, Button, Slider, InputField, Toggle and their onClick/onValueChanged events). Nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[StandIn]
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	[StandIn]
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	[StandIn]
	public class Button : MonoBehaviour
	{
		[System.Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	[StandIn]
	public class Slider : MonoBehaviour
	{
		[System.Serializable] public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
	}

	[StandIn]
	public class InputField : MonoBehaviour
	{
		[System.Serializable] public class OnChangeEvent : UnityEvent<string> { }
		public OnChangeEvent onValueChanged = new OnChangeEvent();
	}

	[StandIn]
	public class Toggle : MonoBehaviour
	{
		[System.Serializable] public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
	}
}
