// Stand-in for the Unity engine (UnityEngine.Random): real pseudo-random numbers. The start state is
// fixed (seed 0) so that runs repeat; setting seed restarts the sequence.
namespace UnityEngine
{
	public static class Random
	{
		private static int s_Seed = 0;
		private static System.Random s_Rng = new System.Random(0);

		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_Rng = new System.Random(value);
			}
		}

		// The int overload excludes max (and gives min when max <= min), as in Unity.
		public static int Range(int min, int max)
		{
			if (max <= min)
			{
				return min;
			}
			return (int)(min + (long)(s_Rng.NextDouble() * ((long)max - min)));
		}

		// The float overload includes both ends, as in Unity.
		public static float Range(float min, float max)
		{
			float t = (float)(s_Rng.Next(0, 16777217) / 16777216.0);
			return min + (max - min) * t;
		}
	}
}
