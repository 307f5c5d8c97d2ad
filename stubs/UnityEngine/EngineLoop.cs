// Stand-in for the Unity engine (own code, not Unity's): the frame loop that plays Unity's player loop.
//
// Host-facing API of the stand-in (not Unity API; for the host program and the tests):
//   EngineLoop.Step()                 runs one frame: Time advances by Time.deltaTime; pending Start (once, just before the
//                                     first Update, for active+enabled behaviours, in creation order); Update of active+enabled
//                                     behaviours; due Invokes; coroutines; animators and their events; pending Start again (for
//                                     objects made during the frame); trigger physics (OnTriggerEnter); then the objects given
//                                     to Destroy during the frame go (end of frame).
//   EngineLoop.Run(float seconds)     Step() until that much game time has passed (at least one frame).
//   EngineLoop.Reset()                drops every object, invoke, coroutine and contact (a new scene); Time and Input restart;
//                                     registered prefabs (Resources.RegisterPrefab) are kept.
//   EngineLoop.frameCount             frames run since the last Reset.
//   EngineLoop.exceptions             exceptions thrown by game code called from the engine (Awake, Start, Update, Invoke,
//                                     coroutines, SendMessage, animation events, OnTriggerEnter). As in Unity they are logged
//                                     to stderr and the frame goes on; they are also kept here so a test can check the list.
// Prefabs: an object becomes an asset when Resources.RegisterPrefab registers it (with everything under it, and whatever is
// parented under it later). An asset takes no part in the scene: no Awake/Start/Update, no Invoke, no physics, not found by
// GameObject.Find. A component added to an asset gets no Awake; a copy made by Instantiate is a scene object and gets its
// Awake. So build a prefab as: var p = new GameObject("x"); Resources.RegisterPrefab("path/x", p); then add its components
// and children. (Components added before RegisterPrefab already ran Awake as scene objects.)
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Animator> animators = new List<Animator>();
		internal static List<Collider> colliders = new List<Collider>();
		static List<InvokeEntry> invokes = new List<InvokeEntry>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> destroys = new List<Object>();
		static int generation;

		public static int frameCount { get; private set; }
		public static readonly List<Exception> exceptions = new List<Exception>();

		class InvokeEntry { public MonoBehaviour owner; public string method; public double due; public float repeat; }

		public static void Step()
		{
			frameCount++;
			Time.Advance();
			int gen = generation;
			if (!RunStarts()) return;
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.started || !mb.enabled || !mb.go.live) continue;
				Messages.CallLifecycle(mb, "Update");
				if (gen != generation) return;
			}
			RunInvokes(); if (gen != generation) return;
			RunCoroutines(); if (gen != generation) return;
			foreach (Animator a in animators.ToArray())
			{
				if (a.destroyed || !a.enabled || !a.go.live) continue;
				a.Tick(Time.deltaTime);
				if (gen != generation) return;
			}
			// as in Unity, an object made during this frame has its Start before it takes part in physics
			if (!RunStarts()) return;
			Physics.Step(); if (gen != generation) return;
			Object[] due = destroys.ToArray();
			destroys.Clear();
			foreach (Object d in due) d.DestroyNow();
			behaviours.RemoveAll(b => b.destroyed);
			animators.RemoveAll(a => a.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			objects.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		// Start, in creation order; objects made by a Start get theirs in the same pass (false: the scene was reset)
		static bool RunStarts()
		{
			int gen = generation;
			for (bool any = true; any && gen == generation;)
			{
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (mb.destroyed || !mb.awoken || mb.started || !mb.enabled || !mb.go.live) continue;
					mb.started = true; any = true;
					Messages.CallLifecycle(mb, "Start");
					if (gen != generation) return false;
				}
			}
			return gen == generation;
		}

		public static void Run(float seconds)
		{
			double end = Time.now + seconds - 1e-6;
			do Step(); while (Time.now < end);
		}

		public static void Reset()
		{
			generation++;
			foreach (GameObject g in objects.ToArray()) if (!g.isAsset) g.DestroyNow();
			// assets take no part in the frame loop: out of its lists too, so prefabs made again per scene do not pile up there
			objects.RemoveAll(o => o.destroyed || o.isAsset);
			behaviours.RemoveAll(b => b.destroyed || b.go.destroyed || b.go.isAsset);
			animators.RemoveAll(a => a.destroyed || a.go.destroyed || a.go.isAsset);
			colliders.RemoveAll(c => c.destroyed || c.go.destroyed || c.go.isAsset);
			invokes.Clear(); coroutines.Clear(); destroys.Clear();
			Physics.Reset();
			Time.Reset();
			Input.Reset();
			frameCount = 0;
		}

		internal static void Register(GameObject g) { objects.Add(g); }
		internal static void Register(Component c)
		{
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			else if (c is Animator a) animators.Add(a);
			else if (c is Collider col) colliders.Add(col);
		}
		internal static List<GameObject> Objects() { return objects; }

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Messages.CallLifecycle(mb, "Awake");
		}

		// g (and the active part under it) has just become part of the running scene: Awake whatever has not had it,
		// parents first, and start animators from their default states
		internal static void OnBecameLive(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c.destroyed || !g.live) continue;
				if (c is MonoBehaviour mb) Awake(mb);
				else if (c is Animator a) a.Rebind();
			}
			foreach (Transform ch in g.transform.children.ToArray())
				if (!ch.destroyed && ch.go.activeSelf && g.live) OnBecameLive(ch.go);
		}

		// something was deactivated: as in Unity, the coroutines of objects no longer active stop
		internal static void OnLeftLive()
		{
			foreach (Coroutine co in coroutines) if (!co.done && !co.owner.go.live) co.done = true;
		}

		internal static void ScheduleDestroy(Object obj) { destroys.Add(obj); }

		internal static void Report(Exception e, string where)
		{
			while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
			exceptions.Add(e);
			Console.Error.WriteLine(e.GetType().Name + " in " + where + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = mb, method = method, due = Time.now + Math.Max(0, time), repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.owner == mb && (method == null || i.method == method));
		}
		static void RunInvokes()
		{
			int gen = generation;
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.owner.destroyed) { invokes.Remove(e); continue; }
				if (e.due > Time.now + 1e-9 || !invokes.Contains(e)) continue;
				if (e.repeat > 0) e.due += e.repeat; else invokes.Remove(e);
				Messages.CallInvoke(e.owner, e.method);
				if (gen != generation) return;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (!mb.go.live)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb, routine = routine };
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		static void RunCoroutines()
		{
			int gen = generation;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.go.live) { co.done = true; continue; }
				if (co.frame == frameCount || (co.waitingFor != null ? !co.waitingFor.done : co.resumeAt > Time.now + 1e-9)) continue;
				Advance(co);
				if (gen != generation) return;
			}
		}
		static void Advance(Coroutine co)
		{
			co.waitingFor = null;
			co.resumeAt = 0;
			co.frame = frameCount;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e, co.owner.GetType().Name + " coroutine"); more = false; }
			if (!more) { co.done = true; return; }
			object y = co.routine.Current;
			if (y is WaitForSeconds w) co.resumeAt = Time.now + w.seconds;
			else if (y is Coroutine other) co.waitingFor = other;
			else if (y is IEnumerator nested) co.waitingFor = StartCoroutine(co.owner, nested);
		}
	}
}
