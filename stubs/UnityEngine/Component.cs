// Stand-in for the Unity engine (own code, not Unity's): Component, Behaviour and MonoBehaviour
// (lifecycle bookkeeping, Invoke, InvokeRepeating, coroutines; the frame loop itself is in EngineLoop).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		internal override void DestroyNow()
		{
			if (this is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			destroyed = true;
			go.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so changing it calls neither OnEnable nor OnDisable as Unity's
		/// enabled property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = Messages.CallForCoroutine(this, methodName);
			return routine == null ? null : EngineLoop.StartCoroutine(this, routine);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal Coroutine waitingFor;
		internal bool done;
	}
}
