/*
 * Bomb that, whether it hits a target or the ground, plays its destroy effect, destroys itself and
 * sends "HIT_TARGET_DEAD" for every collider within m_ExplodeRegion on the Enemy, FlyUnit_Enemy or
 * Building layers.
 */
using UnityEngine;

public class CornBomb : Bullet
{

    public float m_ExplodeRegion;

    /// <summary>
    /// One bit per layer, OR-ed together, so OverlapSphere returns colliders on only these three
    /// layers.
    /// </summary>
    LayerMask mask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("FlyUnit_Enemy") | 1 << LayerMask.NameToLayer("Building");

    void Awake()
    {
        tag = "Bullet";
        gameObject.layer = LayerMask.NameToLayer("Friend");
    }

    public override void OnHitSomeThing(BaseObject hitTarget)
    {
        if (!string.IsNullOrEmpty(destoryEffect))
        {
            GlobalFunctions.PlaySceneEffect(destoryEffect, transform.position);
        }
        Destroy(this.gameObject);
        BombExplode();
    }

    protected override void CollidedWithGround()
    {
        if (groundHit) return;

        Destroy(this.gameObject);

        if (!string.IsNullOrEmpty(destoryEffect))
        {
            GlobalFunctions.PlaySceneEffect(destoryEffect, transform.position);
        }

        BombExplode();
    }

    void BombExplode()
    {
       // The sphere is centred on the bomb's current position; Destroy takes effect at frame end,
       // so the position is still valid here.
       Collider[] cols =  Physics.OverlapSphere(transform.position, m_ExplodeRegion,mask.value);
       foreach (Collider c in cols)
       {
           BaseObject obj = c.GetComponent<BaseObject>();
           GlobalFunctions.SendNotification("HIT_TARGET_DEAD", obj);
       }
    }
}
