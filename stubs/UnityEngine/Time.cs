// Stand-in for the Unity engine (own code, not Unity's): Time with a fixed step of 1/60 s.
namespace UnityEngine
{
	public static class Time
	{
		const float step = 1f / 60f;
		internal static double now;
		public static float deltaTime { get { return step; } }
		public static float time { get { return (float)now; } }
		internal static void Advance() { now += step; }
		internal static void Reset() { now = 0; }
	}
}
