// Stand-in for NGUI's UIButtonColor (plug-in not available): tints the target widget with the normal or disabled color.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	public GameObject tweenTarget;
	public Color disabledColor = Color.grey;
	Color mDefaultColor;
	bool mHasDefault;
	protected bool mDisabled;

	UIWidget targetWidget
	{
		get
		{
			GameObject go = tweenTarget != null ? tweenTarget : gameObject;
			return go.GetComponent<UIWidget>();
		}
	}

	public Color defaultColor
	{
		get
		{
			if (!mHasDefault) { UIWidget w = targetWidget; mDefaultColor = w != null ? w.color : Color.white; mHasDefault = true; }
			return mDefaultColor;
		}
		set
		{
			mDefaultColor = value;
			mHasDefault = true;
			UpdateColor();
		}
	}

	protected void UpdateColor()
	{
		Color normal = defaultColor;
		UIWidget w = targetWidget;
		if (w != null) w.color = mDisabled ? disabledColor : normal;
	}
}
