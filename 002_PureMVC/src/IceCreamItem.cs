/*
 * Bullet that only sets IsFroZen on Enemy targets it hits.
 */
using UnityEngine;

public class IceCreamItem : Bullet
{

    public override void OnHitSomeThing(BaseObject hitTarget)
    {
        if (hitTarget is Enemy)
        {
            hitTarget.IsFroZen = true;
        }
    }
}
