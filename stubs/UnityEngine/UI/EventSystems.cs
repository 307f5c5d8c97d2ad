// Stand-in for UnityEngine.EventSystems (own code written from the game's calls, not Unity's): EventTrigger with its
// triggers (Entry: eventID + callback), EventTriggerType, BaseEventData. Nothing sends pointer events to them.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4 }

	public class BaseEventData
	{
	}

	[StandIn]
	public class EventTrigger : MonoBehaviour
	{
		[System.Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }

		[System.Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		List<Entry> m_Delegates;
		public List<Entry> triggers { get { if (m_Delegates == null) m_Delegates = new List<Entry>(); return m_Delegates; } set { m_Delegates = value; } }
	}
}
