// Stand-in for Unity's GUI (engine not available): the immediate-mode GUI, which has no screen here; a text field
// answers the text it was given.
namespace UnityEngine
{
	public class GUI
	{
		public static void DragWindow() { }
		public static string TextField(Rect position, string text) { return text; }
	}
}
