// Stand-in for the Unity engine (own code, not Unity's): Instantiate as Unity does it: a deep copy of the hierarchy and of
// each component's serialized fields (public or [SerializeField]; every field of the stand-in's own [StandIn] components
// except [NonSerialized] runtime state); references into the copied hierarchy point at the copies, others are shared;
// arrays, lists and [Serializable] class values are copied; Awake runs on the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// the copy is a root object at the original's world position and rotation, as Unity's Instantiate(original)
		internal static Object Clone(Object original)
		{
			if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return original.CloneAsset();
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Build(source, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			Transform t = copy.transform, st = source.transform;
			t.position = st.position; t.rotation = st.rotation;
			if (copy.live) EngineLoop.OnBecameLive(copy);
			return map[original];
		}

		static GameObject Build(GameObject s, Dictionary<Object, Object> map)
		{
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer };
			g.isPlaceholder = s.isPlaceholder;
			if (!s.activeSelf) g.SetActive(false);
			if (s.transform.GetType() != typeof(Transform)) g.AddComponent(s.transform.GetType());
			map[s] = g; map[s.transform] = g.transform;
			Transform t = g.transform, st = s.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in s.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(nc);
				map[c] = nc;
			}
			foreach (Transform ch in st.children)
			{
				if (ch.destroyed) continue;
				GameObject cg = Build(ch.go, map);
				cg.transform.parentInternal = t; t.children.Add(cg.transform);
			}
			return g;
		}

		internal static bool IsStandIn(Type t) { return t.IsDefined(typeof(StandInAttribute), false); }

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool standIn = IsStandIn(t);
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (!(standIn ? Copied(f) : Serialized(f))) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, standIn, 0));
				}
			}
		}

		static bool Copied(FieldInfo f) { return !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !f.IsLiteral; }

		internal static bool Serialized(FieldInfo f)
		{
			return Copied(f) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && SerializableType(f.FieldType);
		}

		internal static bool SerializableType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && SerializableElement(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableElement(t.GetGenericArguments()[0]);
			return SerializableElement(t);
		}
		static bool SerializableElement(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray || typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return false;
			return SerializableClass(t) || t.Namespace == "UnityEngine";
		}

		static bool SerializableClass(Type t) { return t.IsDefined(typeof(SerializableAttribute), false); }

		static object CopyValue(object v, Dictionary<Object, Object> map, bool standIn, int depth)
		{
			// Here a null value stays null in the copy. A struct is handed back as it is, so an
			// object reference inside a serialized struct still points at the original, and a list
			// inside the struct is shared. Unity's Instantiate differs on both: a null serialized
			// array, list or [Serializable] class field comes out empty or as a new instance, and
			// a struct's serialized fields are copied and remapped like any others.
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (depth > 10) return null;
			if (v is Array a)
			{
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, standIn, depth + 1), i);
				return na;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)v) nl.Add(CopyValue(e, map, standIn, depth + 1));
				return nl;
			}
			if (!SerializableClass(type) || typeof(Delegate).IsAssignableFrom(type)) return v;
			object n;
			try { n = Activator.CreateInstance(type, true); }
			catch (MissingMethodException) { n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (standIn ? Copied(f) : Serialized(f))
						f.SetValue(n, CopyValue(f.GetValue(v), map, standIn, depth + 1));
			return n;
		}
	}
}
