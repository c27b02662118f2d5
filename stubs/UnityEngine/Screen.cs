// Stand-in for Unity's Screen (engine not available): the size of the (absent) display, settable by the host;
// the sleep timeout is kept.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = -2;
	}
}
