// Stand-in for the Unity engine (own code, not Unity's): calls game methods by name, as Unity's messaging does
// (private methods included; one argument with numeric widening; exceptions logged, never thrown to the sender).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		internal static readonly object NoArg = new object();
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		// methods of that name with at most one parameter, most derived class first
		static MethodInfo[] Methods(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var r = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !r.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition())) r.Add(m);
			found = r.ToArray();
			cache[(type, name)] = found;
			return found;
		}

		static MethodInfo Pick(MethodInfo[] ms, object arg, out object[] args)
		{
			args = null;
			if (arg != NoArg)
				foreach (MethodInfo m in ms)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && TryConvert(arg, ps[0].ParameterType, out object v)) { args = new[] { v }; return m; }
				}
			foreach (MethodInfo m in ms)
				if (m.GetParameters().Length == 0) { args = new object[0]; return m; }
			return null;
		}

		static bool TryConvert(object arg, Type to, out object v)
		{
			v = arg;
			if (arg == null) return !to.IsValueType;
			if (to.IsInstanceOfType(arg)) return true;
			Type from = arg.GetType();
			if (from.IsPrimitive && to.IsPrimitive && Widens(from, to)) { v = Convert.ChangeType(arg, to); return true; }
			return false;
		}
		static bool Widens(Type from, Type to)
		{
			TypeCode f = Type.GetTypeCode(from), t = Type.GetTypeCode(to);
			switch (f)
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Char:
				case TypeCode.Int32: return t == TypeCode.Int64 || t == TypeCode.Single || t == TypeCode.Double || (t == TypeCode.Int32 && f != TypeCode.Int32);
				case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: return t == TypeCode.Single || t == TypeCode.Double;
				case TypeCode.Single: return t == TypeCode.Double;
			}
			return false;
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args, string where)
		{
			try { return m.Invoke(mb, args); }
			catch (Exception e) { EngineLoop.Report(e, mb.GetType().Name + "." + where); return null; }
		}

		// SendMessage: every MonoBehaviour of an active object that has the method gets it
		internal static void Send(GameObject g, string name, object arg) { Dispatch(g, name, arg, true); }

		internal static void Dispatch(GameObject g, string name, object arg, bool requireReceiver)
		{
			if (g.destroyed || !g.live) return;
			bool received = false;
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.destroyed) continue;
				MethodInfo[] ms = Methods(c.GetType(), name);
				if (ms.Length == 0) continue;
				received = true;
				MethodInfo m = Pick(ms, arg, out object[] args);
				if (m == null)
				{
					Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + (arg == NoArg ? ": it needs a parameter." : ": the parameter does not fit."));
					continue;
				}
				if (Invoke(mb, m, args, name) is IEnumerator routine && mb.go.live) EngineLoop.StartCoroutine(mb, routine);
			}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver! (" + g.name + ")");
		}

		internal static void CallLifecycle(MonoBehaviour mb, string name)
		{
			foreach (MethodInfo m in Methods(mb.GetType(), name))
			{
				if (m.GetParameters().Length != 0) continue;
				if (Invoke(mb, m, null, name) is IEnumerator routine && mb.go.live) EngineLoop.StartCoroutine(mb, routine);
				return;
			}
		}

		internal static void CallInvoke(MonoBehaviour mb, string name)
		{
			foreach (MethodInfo m in Methods(mb.GetType(), name))
				if (m.GetParameters().Length == 0) { Invoke(mb, m, null, name); return; }
			Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
		}

		internal static IEnumerator CallForCoroutine(MonoBehaviour mb, string name)
		{
			MethodInfo m = Pick(Methods(mb.GetType(), name), NoArg, out object[] args);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			return Invoke(mb, m, args, name) as IEnumerator;
		}
	}
}
