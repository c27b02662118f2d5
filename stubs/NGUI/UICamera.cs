// Stand-in for NGUI's UICamera (plug-in not available): the event camera. Without a screen to ray-cast, the host and tests
// deliver touches to an object by name through Click, Press and Drag, which send NGUI's messages to it.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject pressed;
		public Vector2 delta;
		public Vector2 totalDelta;
	}

	public static BetterList<UICamera> list = new BetterList<UICamera>();
	// The touch of the event being delivered; null between events.
	public static MouseOrTouch currentTouch;
	static MouseOrTouch mHeld;

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	// A touch reaches an object active in the hierarchy whose collider, if it has one, is on and whose button, if any, is enabled.
	static bool Reaches(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled) return false;
		Collider2D col2 = go.GetComponent<Collider2D>();
		if (col2 != null && !col2.enabled) return false;
		UIButton btn = go.GetComponent<UIButton>();
		return btn == null || btn.isEnabled;
	}

	static void Send(GameObject go, MouseOrTouch touch, string message, object arg)
	{
		MouseOrTouch prev = currentTouch;
		currentTouch = touch;
		try
		{
			if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
		finally { currentTouch = prev; }
	}

	public static void Click(GameObject go)
	{
		if (!Reaches(go)) return;
		Send(go, mHeld ?? new MouseOrTouch { pressed = go }, "OnClick", null);
	}

	public static void Press(GameObject go, bool pressed)
	{
		if (!Reaches(go)) return;
		if (pressed || mHeld == null) mHeld = new MouseOrTouch { pressed = go };
		MouseOrTouch touch = mHeld;
		if (!pressed) mHeld = null;
		Send(go, touch, "OnPress", pressed);
	}

	// Drags the held touch (or a new one) by delta; totalDelta sums the drags since the press.
	public static void Drag(GameObject go, Vector2 delta)
	{
		if (!Reaches(go)) return;
		if (mHeld == null) mHeld = new MouseOrTouch { pressed = go };
		mHeld.delta = delta;
		mHeld.totalDelta += delta;
		Send(go, mHeld, "OnDrag", delta);
	}
}
