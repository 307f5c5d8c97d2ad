// Stand-in for Spine's runtime (namespaces Spine and Spine.Unity; own code written from the game's calls, not the vendor's):
// SkeletonAnimation.AnimationState records what is queued on each track. Nothing is drawn and no time passes on the tracks.
using System.Collections.Generic;

namespace Spine
{
	public class Animation
	{
		public string Name;
		public Animation(string name) { Name = name; }
	}

	public class TrackEntry
	{
		public int TrackIndex;
		public Animation Animation;
		public bool Loop;
		public float Delay;
	}

	public class AnimationState
	{
		public readonly List<TrackEntry> Queued = new List<TrackEntry>();	// added since the last ClearTracks, in order

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry e = new TrackEntry { TrackIndex = trackIndex, Animation = new Animation(animationName), Loop = loop, Delay = delay };
			Queued.Add(e);
			return e;
		}

		public void ClearTracks() { Queued.Clear(); }
	}
}

namespace Spine.Unity
{
	[UnityEngine.StandIn]
	public class SkeletonAnimation : UnityEngine.MonoBehaviour
	{
		[System.NonSerialized] Spine.AnimationState state = new Spine.AnimationState();	// each copy has its own
		public Spine.AnimationState AnimationState { get { return state; } }
	}
}
