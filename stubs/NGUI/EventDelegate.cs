// Stand-in for NGUI's EventDelegate (own code written from the game's calls, not the vendor's): a callback, or a target
// MonoBehaviour + method name found by reflection (private methods included) with NGUI-style parameters.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;

		// as NGUI: the obj's field/property named 'field' if it has one, else obj itself
		public object value
		{
			get
			{
				if (obj != null && !string.IsNullOrEmpty(this.field))
				{
					Type t = obj.GetType();
					PropertyInfo p = t.GetProperty(this.field);
					if (p != null) return p.GetValue(obj, null);
					FieldInfo f = t.GetField(this.field);
					if (f != null) return f.GetValue(obj);
				}
				return obj;
			}
		}
	}

	MonoBehaviour mTarget;
	string mMethodName;
	Parameter[] mParameters;
	Callback mCallback;
	[NonSerialized] MethodInfo mMethod;

	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		if (Method() == null && target != null) Debug.LogError("EventDelegate: " + target.GetType() + " has no method " + methodName);
		mParameters = new Parameter[mMethod != null ? mMethod.GetParameters().Length : 0];
		for (int i = 0; i < mParameters.Length; i++) mParameters[i] = new Parameter();
	}

	// the target's method of that name (private ones and base classes' included)
	MethodInfo Method()
	{
		if (mMethod != null || (object)mTarget == null) return mMethod;
		for (Type t = mTarget.GetType(); t != null && mMethod == null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == mMethodName) { mMethod = m; break; }
		return mMethod;
	}

	public Parameter[] parameters { get { return mParameters; } }

	// runs the callback or the target's method; false when there is nothing to run (no method, destroyed target)
	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (mTarget == null || Method() == null) return false;
		object[] args = new object[mParameters.Length];
		for (int i = 0; i < args.Length; i++) args[i] = mParameters[i] != null ? mParameters[i].value : null;
		try { mMethod.Invoke(mTarget, args); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
			}
			i++;
		}
	}

	public override string ToString()
	{
		return mCallback != null ? "callback " + mCallback.Method.Name : (mTarget != null ? mTarget.GetType() + "/" : "") + mMethodName;
	}
}
