// Stand-in for the Unity engine (own code, not Unity's): colliders and trigger physics without a simulation. Each frame,
// after Update, the world bounds of the enabled colliders of active objects are tested for overlap (BoxCollider: the box
// centre/size through the transform, as an axis-aligned box; SphereCollider: centre and radius scaled by the largest scale);
// a new contact sends OnTriggerEnter(Collider) to both objects, once, until they separate. Queries use the same bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[StandIn]
	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// isTrigger is never read in this stub: Step sends OnTriggerEnter for any two overlapping
		/// live colliders on different objects, whereas Unity sends it only when one of the pair is
		/// a trigger and a Rigidbody is involved.
		/// </summary>
		public bool isTrigger;

		internal virtual bool Shape(out Vector3 min, out Vector3 max, out Vector3 center, out float radius)
		{
			min = max = center = Vector3.zero; radius = 0;
			return false;
		}
		internal bool live { get { return !destroyed && enabled && go.live; } }

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			if (!Shape(out Vector3 min, out Vector3 max, out _, out _)) return position;
			return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
		}
	}

	[StandIn]
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override bool Shape(out Vector3 min, out Vector3 max, out Vector3 c, out float radius)
		{
			Transform t = transform;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue); max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = t.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
				min = Vector3.Min(min, p); max = Vector3.Max(max, p);
			}
			c = (min + max) * 0.5f; radius = -1;
			return true;
		}
	}

	[StandIn]
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal override bool Shape(out Vector3 min, out Vector3 max, out Vector3 c, out float r)
		{
			Vector3 s = transform.lossyScale;
			r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			c = transform.TransformPoint(center);
			min = c - new Vector3(r, r, r); max = c + new Vector3(r, r, r);
			return true;
		}
	}

	[StandIn]
	public class Rigidbody : Component
	{
		/// <summary>
		/// Sleep does nothing in this stub; in Unity it puts the rigidbody to sleep until something
		/// wakes it.
		/// </summary>
		public void Sleep() { }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		/// <summary>
		/// This stub always gives the collider's transform; Unity gives the transform of the hit
		/// collider's attached Rigidbody when there is one.
		/// </summary>
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal static void Reset() { contacts.Clear(); }

		struct Body { public Collider c; public int order; public Vector3 min, max, center; public float radius; }

		static bool Overlap(ref Body a, ref Body b)
		{
			if (a.radius >= 0 && b.radius >= 0) return (a.center - b.center).sqrMagnitude <= (a.radius + b.radius) * (a.radius + b.radius);
			if (a.radius >= 0) return SphereBox(a.center, a.radius, b.min, b.max);
			if (b.radius >= 0) return SphereBox(b.center, b.radius, a.min, a.max);
			return a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
		}
		static bool SphereBox(Vector3 c, float r, Vector3 min, Vector3 max)
		{
			Vector3 p = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
			return (p - c).sqrMagnitude <= r * r;
		}

		internal static void Step()
		{
			var bodies = new List<Body>();
			List<Collider> all = EngineLoop.colliders;
			for (int i = 0; i < all.Count; i++)
				if (all[i].live && all[i].Shape(out Vector3 min, out Vector3 max, out Vector3 center, out float radius))
					bodies.Add(new Body { c = all[i], order = i, min = min, max = max, center = center, radius = radius });
			// sweep along x: only bodies whose x ranges meet are tested
			bodies.Sort((a, b) => a.min.x.CompareTo(b.min.x));
			var now = new HashSet<(Collider, Collider)>();
			var fresh = new List<(int, int, Collider, Collider)>();
			for (int i = 0; i < bodies.Count; i++)
			{
				Body a = bodies[i];
				for (int j = i + 1; j < bodies.Count && bodies[j].min.x <= a.max.x; j++)
				{
					Body b = bodies[j];
					if (a.c.go == b.c.go || !Overlap(ref a, ref b)) continue;
					var key = a.order < b.order ? (a.c, b.c) : (b.c, a.c);
					now.Add(key);
					if (!contacts.Contains(key)) fresh.Add((Math.Min(a.order, b.order), Math.Max(a.order, b.order), key.Item1, key.Item2));
				}
			}
			contacts = now;
			fresh.Sort((x, y) => x.Item1 != y.Item1 ? x.Item1.CompareTo(y.Item1) : x.Item2.CompareTo(y.Item2));
			foreach (var (_, _, a, b) in fresh)
			{
				if (!a.live || !b.live) { contacts.Remove((a, b)); continue; }
				Messages.Dispatch(a.go, "OnTriggerEnter", b, false);
				if (!a.live || !b.live) continue;
				Messages.Dispatch(b.go, "OnTriggerEnter", a, false);
			}
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			var r = new List<Collider>();
			foreach (Collider c in EngineLoop.colliders)
			{
				if (!c.live || (layerMask & (1 << c.go.layer)) == 0 || !c.Shape(out Vector3 min, out Vector3 max, out Vector3 cc, out float cr)) continue;
				if (cr >= 0 ? (cc - position).sqrMagnitude <= (cr + radius) * (cr + radius) : SphereBox(position, radius, min, max)) r.Add(c);
			}
			return r.ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Cast(ray.origin, ray.direction, float.PositiveInfinity, DefaultRaycastLayers, out hit); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Cast(start, end - start, (end - start).magnitude, DefaultRaycastLayers, out hit); }

		/// <summary>
		/// A collider that contains the origin counts here as a hit at distance 0, since RaySphere
		/// and RayBox both return 0 then, whereas Unity's raycasts do not detect colliders the ray
		/// starts inside.
		/// </summary>
		static bool Cast(Vector3 o, Vector3 d, float maxDistance, int layerMask, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			d = d.normalized;
			if (d == Vector3.zero) return false;
			float best = float.PositiveInfinity;
			foreach (Collider c in EngineLoop.colliders)
			{
				if (!c.live || (layerMask & (1 << c.go.layer)) == 0 || !c.Shape(out Vector3 min, out Vector3 max, out Vector3 cc, out float cr)) continue;
				float t = cr >= 0 ? RaySphere(o, d, cc, cr) : RayBox(o, d, min, max);
				if (t >= 0 && t <= maxDistance && t < best) { best = t; hit = new RaycastHit { collider = c, point = o + d * t, distance = t }; }
			}
			return best < float.PositiveInfinity;
		}
		static float RaySphere(Vector3 o, Vector3 d, Vector3 c, float r)
		{
			Vector3 m = o - c;
			float b = Vector3.Dot(m, d), q = m.sqrMagnitude - r * r;
			if (q <= 0) return 0;
			float disc = b * b - q;
			if (b > 0 || disc < 0) return -1;
			return -b - (float)Math.Sqrt(disc);
		}
		static float RayBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float t0 = 0, t1 = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < min[i] || o[i] > max[i]) return -1; continue; }
				float a = (min[i] - o[i]) / d[i], b = (max[i] - o[i]) / d[i];
				if (a > b) { float s = a; a = b; b = s; }
				t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
				if (t0 > t1) return -1;
			}
			return t0;
		}
	}
}
