// Stand-in for the Unity engine (own code, not Unity's): Time with a fixed step set by the host.
//   Time.SetStep(float seconds)   stand-in only: the frame step (default 1/60 s).
namespace UnityEngine
{
	public static class Time
	{
		static float step = 1f / 60f;
		internal static double now;
		public static float deltaTime { get { return step; } }
		public static float time { get { return (float)now; } }
		public static void SetStep(float seconds) { step = seconds; }
		internal static void Advance() { now += step; }
		internal static void Reset() { now = 0; }
	}
}
