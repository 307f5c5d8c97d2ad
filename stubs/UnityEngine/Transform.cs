// Stand-in for the Unity engine (own code, not Unity's): Transform hierarchy with local and world
// position, rotation and scale; setting parent keeps the world pose, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[StandIn]
	public class Transform : Component
	{
		internal Transform parentInternal;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parentInternal == null ? localPos : parentInternal.TransformPoint(localPos); }
			set { localPos = parentInternal == null ? value : parentInternal.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentInternal == null ? localRot : parentInternal.rotation * localRot; }
			set { localRot = parentInternal == null ? value : Quaternion.Inverse(parentInternal.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// This multiplies the local scales down the chain and ignores rotations, so under a
		/// rotated, non-uniformly scaled parent it can differ from Unity's lossyScale, which is
		/// read off the world matrix.
		/// </summary>
		public Vector3 lossyScale { get { return parentInternal == null ? localScl : Vector3.Scale(parentInternal.lossyScale, localScl); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPos + localRot * Vector3.Scale(localScl, p);
			return parentInternal == null ? v : parentInternal.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentInternal != null) p = parentInternal.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public Transform parent { get { return parentInternal; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p != null && p.destroyed) p = null;
			if (p == parentInternal) return;
			for (Transform t = p; t != null; t = t.parentInternal) if (t == this) return;
			bool before = go.live;
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			if (parentInternal != null) parentInternal.children.Remove(this);
			parentInternal = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScl = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			if (!before && go.live) EngineLoop.OnBecameLive(go);
			if (before && !go.live) EngineLoop.OnLeftLive();
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index)
		{
			if (go.isPlaceholder) while (children.Count <= index) Placeholders.MakeChild(this, "Child" + children.Count);
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.go.name == part) { next = c; break; }
				if (next == null && t.go.isPlaceholder) next = Placeholders.MakeChild(t, part);
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		// both in the object's own space, as Unity's default (Space.Self)
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}

	/// <summary>
	/// RectTransform here adds nothing to Transform: it has no anchors, pivot or size, which
	/// Unity's RectTransform has.
	/// </summary>
	[StandIn]
	public sealed class RectTransform : Transform
	{
		internal RectTransform() { }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
