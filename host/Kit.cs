// The host's small toolbox: find the game's classes by name, add components from a short spec, set inspector fields, make
// children and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
	// a holder whose one field Placeholders.Fill turns into a blank placeholder object (missing scene layout)
	public class Slot : MonoBehaviour { public GameObject go; }

	public static class Kit
	{
		static readonly Assembly game = typeof(GameObject).Assembly;
		const BindingFlags F = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static GameObject slotHolder;

		// a class of the game that may be absent by design (no note of it)
		public static bool Has(string name) { return game.GetType(name) != null; }

		public static Type T(string name)
		{
			return game.GetType(name) ?? game.GetType("UnityEngine." + name) ?? game.GetType("Spine.Unity." + name);
		}

		// spec: component type names separated by spaces, "X*3" for three of them
		public static GameObject Add(GameObject go, string spec)
		{
			if (string.IsNullOrEmpty(spec)) return go;
			foreach (string part in spec.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string name = part; int n = 1;
				int star = part.IndexOf('*');
				if (star > 0) { name = part.Substring(0, star); n = int.Parse(part.Substring(star + 1)); }
				Type t = T(name);
				if (t == null) throw new ArgumentException("no component " + name);
				for (int i = 0; i < n; i++)
				{
					Component c = go.AddComponent(t);
					if (c is UITweener tw) tw.enabled = false;   // scene tweens wait for the code to Play them
				}
			}
			return go;
		}

		// the i-th component of the named type on go (null if absent)
		public static Component C(GameObject go, string type, int i = 0)
		{
			Type t = T(type);
			if (t == null || go == null) return null;
			foreach (Component c in go.GetComponents<Component>()) if (t.IsInstanceOfType(c) && i-- == 0) return c;
			return null;
		}

		static FieldInfo Field(Type t, string name)
		{
			for (; t != null; t = t.BaseType) { FieldInfo f = t.GetField(name, F | BindingFlags.DeclaredOnly); if (f != null) return f; }
			return null;
		}

		// set an inspector field (public or private) of the first component of that type on go
		public static void Set(GameObject go, string type, string field, object value)
		{
			Component c = C(go, type);
			if (c != null) Set(c, field, value);
		}
		public static void Set(object o, string field, object value)
		{
			FieldInfo f = Field(o.GetType(), field);
			if (f == null) throw new ArgumentException("no field " + o.GetType().Name + "." + field);
			if (value != null && !f.FieldType.IsInstanceOfType(value))
			{
				if (value is GameObject g && typeof(Component).IsAssignableFrom(f.FieldType)) value = g.GetComponent(f.FieldType);
				else if (value is Component c && f.FieldType == typeof(GameObject)) value = c.gameObject;
				else value = Convert.ChangeType(value, f.FieldType);
			}
			// a loose placeholder that Fill had put there goes with the value it stood for (Find and click would meet it)
			object old = f.GetValue(o);
			GameObject was = old is Component oc ? oc.gameObject : old as GameObject;
			f.SetValue(o, value);
			if (was != null && was.isPlaceholder && was.transform.parent == null && !ReferenceEquals(old, value)) UnityEngine.Object.DestroyImmediate(was);
		}
		public static object Get(object o, string field)
		{
			FieldInfo f = o == null ? null : Field(o.GetType(), field);
			return f == null ? null : f.GetValue(o);
		}

		// a child (or a path of children, made as needed) under parent, with components
		public static GameObject Kid(GameObject parent, string path, string spec = "")
		{
			Transform t = parent.transform;
			foreach (string name in path.Split('/'))
			{
				Transform c = null;
				for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).name == name) { c = t.GetChild(i); break; }
				if (c == null) { var g = new GameObject(name); g.transform.SetParent(t, false); c = g.transform; }
				t = c;
			}
			return Add(t.gameObject, spec);
		}
		// children named c0..c(n-1) (code reads them by index), each with the spec
		public static void Kids(GameObject parent, int n, string spec)
		{
			for (int i = 0; i < n; i++) Kid(parent, "c" + parent.transform.childCount, spec);
		}

		// a blank placeholder object (scene layout that no logic needs: it makes the children and NGUI parts code asks of it)
		public static GameObject Ph(string name, Transform parent = null)
		{
			if (slotHolder == null) { slotHolder = new GameObject("host-slots"); slotHolder.SetActive(false); }
			var s = slotHolder.AddComponent<Slot>();
			Placeholders.Fill(s);
			GameObject g = s.go;
			UnityEngine.Object.DestroyImmediate(s);
			g.name = name;
			if (parent != null) g.transform.SetParent(parent, false);
			return g;
		}

		// fill a null or empty List<T> field with n placeholder entries (T a stand-in component, GameObject or Transform;
		// for a game script type the entries are placeholders carrying that script)
		public static void List(Component c, string field, int n, string extra = "")
		{
			FieldInfo f = Field(c.GetType(), field);
			if (f == null || !f.FieldType.IsGenericType) { Console.Error.WriteLine("[host] no list " + c.GetType().Name + "." + field); return; }
			var list = (IList)f.GetValue(c);
			if (list == null) { list = (IList)Activator.CreateInstance(f.FieldType); f.SetValue(c, list); }
			if (list.Count > 0) return;
			Type et = f.FieldType.GetGenericArguments()[0];
			for (int i = 0; i < n; i++)
			{
				GameObject g = Ph(field + i, c.transform);
				Add(g, extra);
				if (et == typeof(GameObject)) list.Add(g);
				else if (et == typeof(Transform)) list.Add(g.transform);
				else list.Add(g.GetComponent(et) ?? g.AddComponent(et));
			}
		}

		// Unity's inspector: every still-unset field of engine/NGUI type becomes a placeholder; and the lists of stand-in
		// types that the scene would have filled get n entries
		public static void Fill(GameObject go, int listCount = 10)
		{
			foreach (Component c in go.GetComponents<Component>())
			{
				if (!(c is MonoBehaviour) || c is Slot || c.GetType().GetCustomAttribute<StandInAttribute>(true) != null) continue;
				for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(F | BindingFlags.DeclaredOnly))
					{
						if (f.IsStatic || !f.FieldType.IsGenericType || f.FieldType.GetGenericTypeDefinition() != typeof(List<>)) continue;
						if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						Type et = f.FieldType.GetGenericArguments()[0];
						if (typeof(Component).IsAssignableFrom(et) && et.GetCustomAttribute<StandInAttribute>(true) != null && !(f.GetValue(c) is IList l && l.Count > 0))
							List(c, f.Name, listCount);
					}
				Placeholders.Fill(c);
			}
			for (int i = 0; i < go.transform.childCount; i++) Fill(go.transform.GetChild(i).gameObject, listCount);
		}

		// tween i of that type on go calls method on go's scripts when it finishes (wired in Unity's inspector)
		public static void OnDone(GameObject go, string tween, int i, string method)
		{
			Component tw = C(go, tween, i);
			if (tw == null) return;
			MonoBehaviour target = null;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (mb.GetType().GetMethod(method, F) != null) { target = mb; break; }
			if (target == null) { Console.Error.WriteLine("[host] no receiver " + method + " on " + go.name); return; }
			var list = (List<EventDelegate>)Get(tw, "onFinished");
			list?.Add(new EventDelegate(target, method));
		}

		// a prefab: an asset registered under path (no part in the scene), built afterwards
		public static GameObject Prefab(string path, string spec = "")
		{
			var g = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			Resources.RegisterPrefab(path, g);
			return Add(g, spec);
		}
		// a mould: a prefab set on an inspector field rather than loaded by path
		public static GameObject Mould(string name, string spec = "") { return Prefab("host-moulds/" + name, spec); }

		public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, string tag = null)
		{
			var b = go.AddComponent<BoxCollider>();
			b.center = center; b.size = size; b.isTrigger = true;
			if (tag != null) go.tag = tag;
			return b;
		}

		// an object by name (GameObject.Find, then anywhere under the scene's roots, inactive too); "name#2" is the second
		public static GameObject Find(string name)
		{
			int n = 1, hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) name = name.Substring(0, hash);
			else n = 1;
			GameObject g = n == 1 ? GameObject.Find(name) : null;
			if (g != null) return g;
			var all = new List<Transform>();
			foreach (GameObject r in Scene.Roots) if (r != null) Deep(r.transform, name, all);
			return all.Count >= n ? all[n - 1].gameObject : null;
		}
		static void Deep(Transform t, string name, List<Transform> found)
		{
			if (t.name == name) found.Add(t);
			for (int i = 0; i < t.childCount; i++) Deep(t.GetChild(i), name, found);
		}
	}
}
