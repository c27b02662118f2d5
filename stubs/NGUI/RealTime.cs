// Stand-in for NGUI's RealTime (plug-in not available): time that runs on while the game's time scale is 0.
using UnityEngine;

public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }

	// One frame of real time: the frame's length before the time scale applies.
	public static float deltaTime { get { return Host.FrameTime; } }
}
