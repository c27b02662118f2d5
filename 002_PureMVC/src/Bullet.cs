/*
 * Thrown projectile that shows one randomly chosen body from bodyList when it wakes. On hitting
 * ground it plays its optional destroy effect, and on hitting a target it may destroy itself
 * before reporting "HIT_TARGET_DEAD".
 */
using UnityEngine;

public class Bullet : FlyingWeapon
{
    public int xForce;
    public int yForce;
    public int randomValueX;
    public int randomValueY;
    public GameObject[] bodyList;

    public string destoryEffect;

    public bool colisionDestory;

    void Awake()
    {
        tag = "Bullet";
        gameObject.layer = LayerMask.NameToLayer("Friend");

        if (bodyList.Length > 0)
        {
            // Random.Range with int bounds excludes the upper one, so with three bodies selected
            // is 0, 1 or 2, and only that body stays active.
            int selected = Random.Range(0, bodyList.Length);
            for (int i = 0; i < bodyList.Length; i++)
            {
                if (i == selected)
                {
                    bodyList[i].SetActive(true);
                }
                else
                {
                    bodyList[i].SetActive(false);
                }
            }
        }

    }

    protected override void CollidedWithGround()
    {
        // Checked before the base call, which sets groundHit, so a repeated ground contact plays
        // no second effect.
        if (groundHit)
            return;

        base.CollidedWithGround();

        if (!string.IsNullOrEmpty(destoryEffect))
        {
            GlobalFunctions.PlaySceneEffect(destoryEffect, transform.position);
        }
    }

    public override void OnHitSomeThing(BaseObject hitTarget)
    {
        if (colisionDestory)
        {
            Destroy(this.gameObject);
        }
        GlobalFunctions.SendNotification("HIT_TARGET_DEAD", hitTarget);
    }

}
