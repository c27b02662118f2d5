/*
 * Passes drags on to the scroll view only when the touch's total movement so far runs along its
 * scroll axis, so a cross-axis swipe on a child leaves the list still. For example, a horizontal
 * list ignores a drag whose total delta is (3,20); any other movement mode passes every drag.
 */
using System;
using UnityEngine;

public class ExtendDragScrollView : UIDragScrollView
{
    public override void OnPress(bool pressed)
    {
        base.OnPress(pressed);
    }

    public override void OnDrag(Vector2 delta)
    {
        if (scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            if (Math.Abs(UICamera.currentTouch.totalDelta.x) > Math.Abs(UICamera.currentTouch.totalDelta.y))
                base.OnDrag(delta);
        }
        else if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            if (Math.Abs(UICamera.currentTouch.totalDelta.x) < Math.Abs(UICamera.currentTouch.totalDelta.y))
                base.OnDrag(delta);
        }
        else
        {
            base.OnDrag(delta);
        }
    }
}
