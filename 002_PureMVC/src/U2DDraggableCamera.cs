/*
 * The stage map the player drags sideways: U2DDragCamera hands it NGUI press and drag events. While
 * pressed, a drag moves this object with the finger along x, kept so that the middle of its parent
 * (the middle of the view) stays over the maps loaded so far. StageManager widens that extent with
 * every map it places under this object.
 */
using UnityEngine;

[AddComponentMenu("U2D/Draggable Camera")]
public class U2DDraggableCamera : MonoBehaviour
{
	private bool mPressed;
	private bool mHasBounds;
	private float mMinX;
	private float mMaxX;

	public void Press(bool isPressed)
	{
		mPressed = isPressed;
	}

	public void Drag(Vector2 delta)
	{
		if (!mPressed)
		{
			return;
		}
		Vector3 pos = transform.localPosition;
		pos.x += delta.x;
		if (mHasBounds)
		{
			float scale = transform.localScale.x;
			pos.x = Mathf.Clamp(pos.x, -mMaxX * scale, -mMinX * scale);
		}
		transform.localPosition = pos;
	}

	/// <summary>
	/// Widens the extent by the drawn area of target, measured in this object's own space.
	/// </summary>
	public void EncapsulateBounds(Transform target)
	{
		Bounds bounds = GlobalFunctions.CalculateRendererBounds(target);
		float minX = transform.InverseTransformPoint(bounds.min).x;
		float maxX = transform.InverseTransformPoint(bounds.max).x;
		if (!mHasBounds || minX < mMinX)
		{
			mMinX = minX;
		}
		if (!mHasBounds || maxX > mMaxX)
		{
			mMaxX = maxX;
		}
		mHasBounds = true;
	}

	/// <summary>
	/// World bounds of all 2D colliders under target, itself included; an empty box at its position
	/// when there is none.
	/// </summary>
	public static Bounds CalculateAbsoluteCollider2DBounds(Transform target)
	{
		Collider2D[] colliders = target.GetComponentsInChildren<Collider2D>();
		if (colliders.Length == 0)
		{
			return new Bounds(target.position, Vector3.zero);
		}
		Bounds bounds = colliders[0].bounds;
		for (int i = 1; i < colliders.Length; i++)
		{
			bounds.Encapsulate(colliders[i].bounds);
		}
		return bounds;
	}
}
