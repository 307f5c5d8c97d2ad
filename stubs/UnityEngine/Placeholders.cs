// Stand-in for the Unity engine (own code, not Unity's): blank objects standing for missing art and scene layout.
//
// Host-facing API of the stand-in (not Unity API):
//   Placeholders.Fill(Component c)   fills c's unset serialized fields (public or [SerializeField]) as the missing scene
//                                    would have: a field of type GameObject, Transform or a stand-in component type (one marked
//                                    [UnityEngine.StandIn]: engine, NGUI, UI, Spine types) that is null gets a blank placeholder
//                                    object named after the field (with that component); and, as Unity's serializer leaves
//                                    them, a null string becomes "", a null array or List an empty one, a null [Serializable]
//                                    class a new instance. Fields already set are kept; the game's own script types are never
//                                    made up.
//   GameObject.isPlaceholder         true for such blank objects (and for blank prefabs that Resources.Load makes up).
//   A placeholder object makes the child that code asks for (Transform.Find, GetChild) and adds the stand-in component that
//   code asks of it (GetComponent, GetComponents, GetComponent(s)InChildren return a new one when it has none).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Placeholders
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static void Fill(Component c)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (!Cloner.Serialized(f)) continue;
					object v = f.GetValue(c);
					if (v is Object o ? o : v != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(GameObject)) f.SetValue(c, Make(f.Name));
					else if (ft == typeof(Transform)) f.SetValue(c, Make(f.Name).transform);
					else if (CanMake(ft)) f.SetValue(c, Make(f.Name).AddComponent(ft));
					else if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
					else if (!ft.IsValueType && !typeof(Object).IsAssignableFrom(ft)) f.SetValue(c, Activator.CreateInstance(ft, true));
				}
		}

		internal static bool CanMake(Type t)
		{
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Transform) && Cloner.IsStandIn(t);
		}

		internal static GameObject Make(string name)
		{
			var g = new GameObject(name);
			g.isPlaceholder = true;
			return g;
		}

		internal static Transform MakeChild(Transform parent, string name)
		{
			GameObject g = Make(name);
			g.transform.SetParent(parent, false);
			return g.transform;
		}
	}
}
