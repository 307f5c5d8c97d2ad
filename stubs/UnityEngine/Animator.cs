// Stand-in for the Unity engine (own code, not Unity's): Animator driven by a small controller that the host describes
// (Unity's controllers and clips are assets that are not here).
//
// Host-facing API of the stand-in (not Unity API):
//   var c = new AnimatorController();
//   c.AddState(int layer, string name, float length, bool loop, string next = null, string speedParameter = null)
//       a state of `length` seconds on a layer; the first state added to a layer is its default state; a non-looping state
//       with `next` moves to it when it ends; with `speedParameter` its speed is multiplied by that float parameter
//       (Unity's state speed multiplier; 1 until the game sets it).
//   c.AddEvent(string state, float normalizedTime, string method)   an animation event: when the state's time passes
//       normalizedTime (once per pass of a looping state), `method` is sent like SendMessage to the Animator's GameObject.
//   c.AddBoolTransition(string from, string param, bool value, string to)   while `from` plays (null: any state of the layer
//       of `to`) and the bool parameter has that value, the layer moves to `to`.
//   animator.controller = c;   Instantiate shares the controller with the copy.
// Behaviour, as Unity's: Play/transitions take effect in the animator pass of the frame (after Update), so until then
// GetCurrentAnimatorStateInfo still shows the state before; Play of the state already playing does not restart it unless a
// normalizedTime is given; time advances by deltaTime * speed / length while the Animator is enabled and its object active
// (normalizedTime goes on past 1: its whole part counts the passes); a state the controller does not know (or no controller)
// lasts 1 s, does not loop and has no events; an object that becomes active again starts over from the default states with
// parameters cleared.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class AnimatorController
	{
		internal class State
		{
			public int layer, hash, speedParam; public string name, next; public float length; public bool loop;
			public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
		}
		internal class Transition { public int from, param, to; public bool anyState, value; }
		internal readonly List<State> states = new List<State>();
		internal readonly List<Transition> transitions = new List<Transition>();
		internal int layerCount;

		public void AddState(int layer, string name, float length, bool loop, string next = null, string speedParameter = null)
		{
			states.Add(new State { layer = layer, name = name, hash = Animator.StringToHash(name), length = length, loop = loop, next = next, speedParam = speedParameter == null ? 0 : Animator.StringToHash(speedParameter) });
			layerCount = Math.Max(layerCount, layer + 1);
		}
		public void AddEvent(string state, float normalizedTime, string method)
		{
			State s = Find(Animator.StringToHash(state), -1);
			if (s == null) throw new ArgumentException("AddEvent: no state " + state);
			s.events.Add(new KeyValuePair<float, string>(normalizedTime, method));
			s.events.Sort((a, b) => a.Key.CompareTo(b.Key));
		}
		public void AddBoolTransition(string from, string param, bool value, string to)
		{
			transitions.Add(new Transition { anyState = from == null, from = from == null ? 0 : Animator.StringToHash(from), param = Animator.StringToHash(param), value = value, to = Animator.StringToHash(to) });
		}
		internal State Find(int hash, int layer)
		{
			foreach (State s in states) if (s.hash == hash && (layer < 0 || s.layer == layer)) return s;
			return null;
		}
		internal State Default(int layer)
		{
			foreach (State s in states) if (s.layer == layer) return s;
			return null;
		}
	}

	public struct AnimatorStateInfo
	{
		public int shortNameHash { get; internal set; }
		public float normalizedTime { get; internal set; }
	}

	[StandIn]
	public class Animator : Behaviour
	{
		AnimatorController controllerAsset;
		public AnimatorController controller { get { return controllerAsset; } set { controllerAsset = value; layers = null; } }
		public float speed = 1f;

		class Layer
		{
			public int hash; public AnimatorController.State state; public double norm;
			public bool pending; public int pendingHash; public float pendingNorm;
		}
		[NonSerialized] List<Layer> layers;
		[NonSerialized] Dictionary<int, bool> bools;
		[NonSerialized] Dictionary<int, float> floats;

		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Encoding.UTF8.GetBytes(name))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return (int)~crc;
		}

		internal void Rebind()
		{
			layers = new List<Layer>();
			bools = new Dictionary<int, bool>();
			floats = new Dictionary<int, float>();
			int n = controller == null ? 1 : Math.Max(1, controller.layerCount);
			for (int i = 0; i < n; i++)
			{
				AnimatorController.State s = controller?.Default(i);
				layers.Add(new Layer { state = s, hash = s == null ? 0 : s.hash });
			}
		}
		Layer GetLayer(int i)
		{
			if (layers == null) Rebind();
			if (i < 0) throw new ArgumentException("Invalid Layer Index '" + i + "'");
			while (layers.Count <= i) layers.Add(new Layer());
			return layers[i];
		}

		public void Play(string stateName) { Play(StringToHash(stateName), -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
		public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			if (layer < 0) layer = controller?.Find(stateNameHash, -1)?.layer ?? 0;
			Layer l = GetLayer(layer);
			l.pending = true; l.pendingHash = stateNameHash; l.pendingNorm = normalizedTime;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Layer l = GetLayer(layerIndex);
			return new AnimatorStateInfo { shortNameHash = l.hash, normalizedTime = (float)l.norm };
		}

		public void SetBool(string name, bool value) { GetLayer(0); bools[StringToHash(name)] = value; }
		public void SetFloat(string name, float value) { GetLayer(0); floats[StringToHash(name)] = value; }

		void Enter(Layer l, int layerIndex, int hash, float norm)
		{
			l.hash = hash;
			l.state = controller?.Find(hash, layerIndex);
			l.norm = float.IsNegativeInfinity(norm) ? 0 : norm;
		}

		internal void Tick(float dt)
		{
			GetLayer(0);
			for (int i = 0; i < layers.Count; i++)
			{
				Layer l = layers[i];
				if (l.pending)
				{
					l.pending = false;
					if (l.pendingHash != l.hash || !float.IsNegativeInfinity(l.pendingNorm)) Enter(l, i, l.pendingHash, l.pendingNorm);
				}
				if (controller != null)
					foreach (AnimatorController.Transition t in controller.transitions)
					{
						if (t.to == l.hash || (t.anyState ? controller.Find(t.to, i) == null : t.from != l.hash)) continue;
						if ((bools.TryGetValue(t.param, out bool b) && b) == t.value) { Enter(l, i, t.to, float.NegativeInfinity); break; }
					}
				AnimatorController.State s = l.state;
				float length = s == null ? 1f : Math.Max(s.length, 1e-4f);
				float multiplier = s != null && s.speedParam != 0 && floats.TryGetValue(s.speedParam, out float m) ? m : 1f;
				double before = l.norm, after = before + dt * speed * multiplier / length;
				l.norm = after;
				if (s == null) continue;
				int hash = l.hash;
				foreach (KeyValuePair<double, string> e in Crossed(s, before, after))
				{
					Messages.Dispatch(go, e.Value, Messages.NoArg, true);
					if (destroyed || !enabled || !go.live) break;
				}
				if (destroyed || !go.live) return;
				if (l.hash == hash && !s.loop && s.next != null && l.norm >= 1 && !l.pending) Enter(l, i, StringToHash(s.next), 0f);
			}
		}

		static IEnumerable<KeyValuePair<double, string>> Crossed(AnimatorController.State s, double before, double after)
		{
			var r = new List<KeyValuePair<double, string>>();
			if (s.events.Count == 0) return r;
			int first = s.loop ? (int)Math.Floor(before) : 0, last = s.loop ? (int)Math.Floor(after) : 0;
			for (int k = first; k <= last; k++)
				foreach (KeyValuePair<float, string> e in s.events)
				{
					double t = k + e.Key;
					if (t >= before && t < after) r.Add(new KeyValuePair<double, string>(t, e.Value));
				}
			return r;
		}
	}

	public abstract class StateMachineBehaviour
	{
	}
}
