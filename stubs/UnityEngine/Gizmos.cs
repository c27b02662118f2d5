// Stand-in for Unity's Gizmos (engine not available): editor drawing, which does nothing outside the editor.
namespace UnityEngine
{
	public sealed class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}
