// Stand-in for NGUI's UIPanel (plug-in not available): depth, sorting layer, alpha and clip region of a group of widgets.
using UnityEngine;

public class UIPanel : UIRect
{
	public int depth { get; set; }
	public string sortingLayerName { get; set; }
	public override float alpha { get; set; } = 1f;
	// Clip region: centre (x, y) and size (z, w) in the panel's space (zero size: no clipping); the offset follows the scrolled content.
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;

	public bool hasClipping { get { return baseClipRegion.z > 0f && baseClipRegion.w > 0f; } }

	// Corners of the clip region in world space: bottom-left, top-left, top-right, bottom-right.
	public Vector3[] worldCorners
	{
		get
		{
			float x = clipOffset.x + baseClipRegion.x, y = clipOffset.y + baseClipRegion.y;
			float hw = baseClipRegion.z * 0.5f, hh = baseClipRegion.w * 0.5f;
			Transform t = transform;
			return new Vector3[]
			{
				t.TransformPoint(new Vector3(x - hw, y - hh, 0f)),
				t.TransformPoint(new Vector3(x - hw, y + hh, 0f)),
				t.TransformPoint(new Vector3(x + hw, y + hh, 0f)),
				t.TransformPoint(new Vector3(x + hw, y - hh, 0f)),
			};
		}
	}
}
