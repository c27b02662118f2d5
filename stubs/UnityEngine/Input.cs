// Stand-in for Unity's Input (engine not available): the host sets the mouse buttons, keys and pointer position
// (SetMouseButton, SetKey, mousePosition); GetMouseButtonDown/Up and GetKeyDown/Up are true during the one frame
// after the change.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32
	}

	public static class Input
	{
		// For each key or button: held now, and the frame in which it went down or up.
		static readonly Dictionary<int, bool> s_Held = new Dictionary<int, bool>();
		static readonly Dictionary<int, int> s_DownFrame = new Dictionary<int, int>(), s_UpFrame = new Dictionary<int, int>();
		const int Mouse = 100000;

		public static Vector3 mousePosition { get; set; }

		public static void SetMouseButton(int button, bool down) { Set(Mouse + button, down); }
		public static void SetKey(KeyCode key, bool down) { Set((int)key, down); }

		public static bool GetMouseButton(int button) { return Held(Mouse + button); }
		public static bool GetMouseButtonDown(int button) { return At(s_DownFrame, Mouse + button); }
		public static bool GetMouseButtonUp(int button) { return At(s_UpFrame, Mouse + button); }
		public static bool GetKey(KeyCode key) { return Held((int)key); }
		public static bool GetKeyDown(KeyCode key) { return At(s_DownFrame, (int)key); }
		public static bool GetKeyUp(KeyCode key) { return At(s_UpFrame, (int)key); }

		static void Set(int id, bool down)
		{
			if (Held(id) == down) return;
			s_Held[id] = down;
			(down ? s_DownFrame : s_UpFrame)[id] = Time.frameCount + 1;
		}

		static bool Held(int id) { bool held; return s_Held.TryGetValue(id, out held) && held; }
		static bool At(Dictionary<int, int> frames, int id) { int f; return frames.TryGetValue(id, out f) && f == Time.frameCount; }

		internal static void Reset()
		{
			s_Held.Clear();
			s_DownFrame.Clear();
			s_UpFrame.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
