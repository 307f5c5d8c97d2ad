// Stand-in for the Unity engine (own code, not Unity's): GameObject with its components in the order added,
// activation, tags and layers, SendMessage and static Find; placeholder objects create what code asks of them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		bool active = true;
		Transform tr;

		/// <summary>
		/// A plain field that takes any string, whereas Unity throws when assigned a tag not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		/// <summary>Stand-in only: a blank object standing for missing art or scene layout (see Placeholders).</summary>
		public bool isPlaceholder { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			EngineLoop.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { for (Transform t = tr; t != null; t = t.parentInternal) if (!t.go.active) return false; return true; }
		}
		internal bool isAsset { get { Transform t = tr; while (t.parentInternal != null) t = t.parentInternal; return t.go.asset; } }
		internal bool live { get { return !destroyed && activeInHierarchy && !isAsset; } }

		/// <summary>
		/// Here activation only runs Awake and ends coroutines; Unity also calls OnEnable and
		/// OnDisable, which this stub does not call.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = live;
			active = value;
			if (!before && live) EngineLoop.OnBecameLive(this);
			if (before && !live) EngineLoop.OnLeftLive();
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			// On a placeholder object a missing component is made and returned, where Unity's
			// GetComponent just returns null.
			if (isPlaceholder && Placeholders.CanMake(type)) return AddComponent(type);
			return null;
		}
		public T[] GetComponents<T>()
		{
			var r = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T t) r.Add(t);
			if (r.Count == 0 && isPlaceholder && Placeholders.CanMake(typeof(T))) r.Add((T)(object)AddComponent(typeof(T)));
			return r.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var r = new List<T>();
			if (includeInactive || activeInHierarchy) Collect(this, includeInactive, r);
			if (r.Count == 0 && isPlaceholder && Placeholders.CanMake(typeof(T))) r.Add((T)(object)AddComponent(typeof(T)));
			return r.ToArray();
		}
		static void Collect<T>(GameObject g, bool includeInactive, List<T> r)
		{
			if (!includeInactive && !g.active) return;
			foreach (Component c in g.components) if (!c.destroyed && c is T t) r.Add(t);
			foreach (Transform ch in g.tr.children) if (!ch.destroyed) Collect(ch.go, includeInactive, r);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return type.IsInstanceOfType(tr) ? tr : ReplaceTransform(type);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour mb && live) EngineLoop.Awake(mb);
			return c;
		}
		// as in Unity, adding a RectTransform puts it in the place of the Transform
		Transform ReplaceTransform(Type type)
		{
			var n = (Transform)Activator.CreateInstance(type, true);
			n.go = this;
			n.localPosition = tr.localPosition; n.localRotation = tr.localRotation; n.localScale = tr.localScale;
			n.parentInternal = tr.parentInternal;
			if (n.parentInternal != null) n.parentInternal.children[n.parentInternal.children.IndexOf(tr)] = n;
			foreach (Transform ch in tr.children) { ch.parentInternal = n; n.children.Add(ch); }
			tr.children.Clear();
			tr.destroyed = true;
			components[0] = n;
			tr = n;
			return n;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			EngineLoop.Register(c);
		}

		public void SendMessage(string methodName) { Messages.Send(this, methodName, Messages.NoArg); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value); }

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject g in EngineLoop.Objects())
			{
				if (g.name != path[path.Length - 1] || !g.live) continue;
				Transform t = g.tr;
				int i = path.Length - 2;
				for (; i >= 0; i--) { t = t.parentInternal; if (t == null || t.go.name != path[i]) break; }
				if (i < 0 && (!name.StartsWith("/") || t.parentInternal == null)) return g;
			}
			return null;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform ch in tr.children.ToArray()) ch.go.DestroyNow();
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			if (tr.parentInternal != null) tr.parentInternal.children.Remove(tr);
		}
	}
}
