// Stand-in for NGUI's UIDragScrollView (plug-in not available): hands presses and drags on its object to the scroll view above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	protected void Start()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	public virtual void OnPress(bool pressed)
	{
		if (scrollView != null && enabled && gameObject.activeInHierarchy) scrollView.Press(pressed);
	}

	public virtual void OnDrag(Vector2 delta)
	{
		if (scrollView != null && enabled && gameObject.activeInHierarchy) scrollView.Drag(delta);
	}
}
