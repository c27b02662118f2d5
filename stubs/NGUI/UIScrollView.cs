// Stand-in for NGUI's UIScrollView (plug-in not available): moves its content (its own transform, with the panel's clip
// offset moving back the same amount) when dragged along its axis; ResetPosition brings it back to where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	public Movement movement = Movement.Horizontal;
	public float dampenStrength = 9f;
	Vector3 mStartPos;
	Vector2 mStartOffset;
	bool mRemembered;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	// True when the active widgets under the view reach higher than the panel's clip region.
	public bool shouldMoveVertically
	{
		get
		{
			UIPanel p = panel;
			if (movement == Movement.Horizontal || p == null || !p.hasClipping) return false;
			bool any = false;
			float min = 0f, max = 0f;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			{
				float y = transform.InverseTransformPoint(w.transform.position).y;
				float lo = y - w.height * 0.5f, hi = y + w.height * 0.5f;
				if (!any) { min = lo; max = hi; any = true; }
				else { min = System.Math.Min(min, lo); max = System.Math.Max(max, hi); }
			}
			return any && max - min > p.baseClipRegion.w;
		}
	}

	// The place ResetPosition goes back to: where the view stood before it first moved.
	internal void Remember()
	{
		if (mRemembered) return;
		mRemembered = true;
		mStartPos = transform.localPosition;
		UIPanel p = panel;
		if (p != null) mStartOffset = p.clipOffset;
	}

	public void ResetPosition()
	{
		Remember();
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
		transform.localPosition = mStartPos;
		UIPanel p = panel;
		if (p != null) p.clipOffset = mStartOffset;
	}

	public void MoveRelative(Vector3 relative)
	{
		Remember();
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null) p.clipOffset -= new Vector2(relative.x, relative.y);
	}

	public void Press(bool pressed)
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (pressed && sp != null) sp.enabled = false;
	}

	public void Drag(Vector2 delta)
	{
		if (movement == Movement.Horizontal) delta.y = 0f;
		else if (movement == Movement.Vertical) delta.x = 0f;
		MoveRelative(new Vector3(delta.x, delta.y, 0f));
	}
}
