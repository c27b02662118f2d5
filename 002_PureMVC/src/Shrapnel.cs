/*
 * Scene object destroyed as soon as it leaves view, after the base exit handling.
 */
using UnityEngine;

public class Shrapnel : SceneObject
{
    public Vector2 xforceRange;
    public Vector2 yforceRange;
    public Vector3 torque;
    public Vector2 offset;


    protected override void OnExitToView()
    {
        base.OnExitToView();
        Destroy(gameObject);
    }
}
