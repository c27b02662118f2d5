// Stand-in for Unity's Random (engine not available): a seedable generator (InitState) for Range and points in
// the unit sphere.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Rand = new System.Random();

		public static void InitState(int seed) { s_Rand = new System.Random(seed); }
		// Float range includes both ends; int range excludes max (and answers min when max <= min).
		public static float Range(float min, float max) => min + (float)s_Rand.NextDouble() * (max - min);
		public static int Range(int min, int max) => max <= min ? min : s_Rand.Next(min, max);

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1) return p;
				}
			}
		}
	}
}
