// Stand-in for the Unity engine (own code, not Unity's): Object with Unity's fake null after Destroy,
// Destroy deferred to the end of the frame, DestroyImmediate at once, and Instantiate as a deep copy.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			EngineLoop.ScheduleDestroy(obj);
		}
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DestroyImmediate(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			obj.DestroyNow();
		}
		internal virtual void DestroyNow() { destroyed = true; }
		internal virtual Object CloneAsset() { var o = (Object)MemberwiseClone(); o.name = name + "(Clone)"; return o; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }
	}
}
