/*
 * Banana bomb that, on hitting a target or the ground, destroys itself, sends "KILL_REGION_UNIT"
 * with 400 and plays the "E_Xiangjiao" effect at its position; a direct hit also kills the target
 * and reports it first.
 */
using UnityEngine;

public class BananaBomb : Bullet 
{
    public Transform shrapnel;

    void Awake()
    {
       tag = "Bullet";
       gameObject.layer = LayerMask.NameToLayer("Friend");
    }

    public override void OnHitSomeThing(BaseObject hitTarget)
    {
        Destroy(this.gameObject);
        hitTarget.SetDeadState(DEAD_TYPE.COLLISTION_DEAD, false);
        GlobalFunctions.SendNotification("HIT_TARGET_DEAD", hitTarget);
        GlobalFunctions.SendNotification("KILL_REGION_UNIT", 400);
        GlobalFunctions.PlaySceneEffect("E_Xiangjiao", transform.position);
    }

    protected override void CollidedWithGround()
    {
        Destroy(this.gameObject);
        GlobalFunctions.SendNotification("KILL_REGION_UNIT", 400);
        GlobalFunctions.PlaySceneEffect("E_Xiangjiao", transform.position);
    }
}
