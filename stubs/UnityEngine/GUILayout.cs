// Stand-in for Unity's GUILayout and GUILayoutOption (engine not available): no screen here, so no button is
// ever pressed.
namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
	}

	public class GUILayout
	{
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
	}
}
