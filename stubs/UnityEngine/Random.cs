// Stand-in for UnityEngine.Random (Unity is not rebuilt here); seedable through InitState.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }

		// In [0, 1], both ends included.
		public static float value { get { return (float)(rng.Next(0x1000001) / (double)0x1000000); } }

		// max excluded; min when the range is empty; (max, min] when given the other way round.
		public static int Range(int min, int max)
		{
			if (min < max) return (int)(min + (long)(rng.NextDouble() * ((long)max - min)));
			if (min > max) return max + 1 + (int)(rng.NextDouble() * ((long)min - max));
			return min;
		}

		// Both ends included.
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
