// Stand-in for the Unity engine (own code, not Unity's): Random, seedable with InitState; the int Range excludes max.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static float Range(float min, float max) { return min + (max - min) * (float)rng.NextDouble(); }
		public static int Range(int min, int max)
		{
			if (max > min) return min + rng.Next(max - min);
			if (max == min) return min;
			return max + 1 + rng.Next(min - max);
		}
	}
}
