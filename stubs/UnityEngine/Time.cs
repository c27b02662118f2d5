// Stand-in for Unity's Time (engine not available): the clock follows the frames Host runs; deltaTime is the frame
// time scaled by timeScale, realtimeSinceStartup the unscaled sum.
namespace UnityEngine
{
	public static class Time
	{
		static float s_TimeScale = 1f;

		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0f ? 0f : value; } }

		internal static void Advance(float frameTime)
		{
			frameCount++;
			deltaTime = frameTime * s_TimeScale;
			time += deltaTime;
			realtimeSinceStartup += frameTime;
		}

		internal static void Reset()
		{
			s_TimeScale = 1f;
			deltaTime = time = realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}
}
