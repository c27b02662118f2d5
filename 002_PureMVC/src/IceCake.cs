/*
 * Bullet that only sets IsFroZen on Enemy targets; it neither destroys itself nor reports the hit.
 */
using UnityEngine;

public class IceCake : Bullet
{

    void Awake()
    {
        tag = "Bullet";
        gameObject.layer = LayerMask.NameToLayer("Friend");
    }

    public override void OnHitSomeThing(BaseObject hitTarget)
    {
        if (hitTarget is Enemy)
        {
            hitTarget.IsFroZen = true;
        }
    }
}
