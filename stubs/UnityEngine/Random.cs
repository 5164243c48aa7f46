// Stand-in for the engine's Random: the engine's xorshift128 generator with a fixed start seed, so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		private static uint s0;
		private static uint s1;
		private static uint s2;
		private static uint s3;

		static Random()
		{
			Seed(12345);
		}

		private static void Seed(int seed)
		{
			s0 = (uint)seed;
			s1 = s0 * 1812433253u + 1u;
			s2 = s1 * 1812433253u + 1u;
			s3 = s2 * 1812433253u + 1u;
		}

		private static uint Next()
		{
			uint t = s0 ^ (s0 << 11);
			s0 = s1;
			s1 = s2;
			s2 = s3;
			s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
			return s3;
		}

		/// A float from 0 to 1, both included.
		public static float value
		{
			get { return (Next() & 0x7FFFFF) / 8388607f; }
		}

		/// A float from min to max, both included.
		public static float Range(float min, float max)
		{
			float t = value;
			return min * (1f - t) + max * t;
		}

		/// An int from min (included) to max (excluded); min itself when they are equal.
		public static int Range(int min, int max)
		{
			if (min < max)
			{
				return (int)(min + (long)(Next() % (uint)((long)max - min)));
			}
			if (min > max)
			{
				return (int)(min - (long)(Next() % (uint)((long)min - max)));
			}
			return min;
		}

		/// A point inside the sphere of radius 1.
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f)
					{
						return p;
					}
				}
			}
		}
	}
}
