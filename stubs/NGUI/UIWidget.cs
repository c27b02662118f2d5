// Stand-in for NGUI's UIWidget (plug-in not available): holds the widget's values (color, alpha, depth, size, pivot); nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Pivot pivot = Pivot.Center;
	public int depth;
	// No draw calls are made without a renderer, so this stays null.
	public UIDrawCall drawCall;
	Color mColor = Color.white;
	int mWidth = 100, mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = System.Math.Max(2, value); } }
	public int height { get { return mHeight; } set { mHeight = System.Math.Max(2, value); } }
	public virtual Texture mainTexture { get { return null; } set { } }

	// Shown when enabled, active in the hierarchy and not faded out.
	public bool isVisible { get { return enabled && gameObject.activeInHierarchy && mColor.a > 0.001f; } }

	// Snaps the position to whole pixels.
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3((float)System.Math.Round(pos.x), (float)System.Math.Round(pos.y), (float)System.Math.Round(pos.z));
	}
}
