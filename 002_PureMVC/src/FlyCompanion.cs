/*
 * Flying companion that puts itself on the FlyUnit layer, adds a FlyToTarget mover and uses a
 * child RidingCheckTrigger to detect when it reaches the hero. ReadyStartRiding flies it toward
 * the hero and switches the trigger on. The trigger's callback, OnHitHero, then calls the mover
 * again, marks the companion as ridden and sends START_RIDING. While it is neither heading to the
 * hero nor ridden, CheckMoveState pulls it back to the target height.
 */
using UnityEngine;
using DG.Tweening;
public class FlyCompanion : RidingCompanion
{
    protected RidingCheckTrigger m_RidingChecker = null;
    protected override void InitSelf()
    {
        OnBodyLoadComplete();
        gameObject.layer = LayerMask.NameToLayer("FlyUnit");
		gameObject.AddComponent<FlyToTarget>();
        base.InitSelf();
        
        m_RidingChecker = GetComponentInChildren<RidingCheckTrigger>();
        if(m_RidingChecker)
        {
            // The trigger stays off until ReadyStartRiding switches it on, so OnHitHero can only
            // fire during an approach.
            m_RidingChecker.SetRidingAction(OnHitHero);
            m_RidingChecker.gameObject.SetActive(false);
        }
    }

    protected virtual bool OnHitHero()
    {
        // A hit while already riding does nothing, so a repeated trigger contact cannot restart
        // the ride.
        if(IsRiding())
          return false;

        if(m_RidingChecker)
        {
            m_RidingChecker.gameObject.SetActive(false);
        }
        FlyToTarget animator = gameObject.GetComponent<FlyToTarget>();
        animator.StartOrEndFly(null, 0.25f);
        bMoveToHero = false;

        SetRiding(true);

        GlobalFunctions.SendNotification("START_RIDING", this);
        return true;
    }

    public override void ReadyStartRiding()
    {
        Hero.GetInstance().AbortRiding();

        bMoveToHero = true;
        FlyToTarget animator = gameObject.GetComponent<FlyToTarget>();
        animator.StartOrEndFly(Hero.GetInstance().transform, 0.2f);
        if(m_RidingChecker)
        {
            m_RidingChecker.gameObject.SetActive(true);
        }
    }

    protected override void CheckMoveState()
    {
        base.CheckMoveState();
        
        if(!bMoveToHero && !IsRiding())
        {
            // Within 5 units of the target height it snaps y and z onto the target. Otherwise it
            // climbs or sinks at 300, e.g. y 0 with target y 100 gives +300.
            if(Mathf.Abs(transform.position.y - m_TargetPos.y) <= 5)
            {
                transform.position = new Vector3(transform.position.x, m_TargetPos.y, m_TargetPos.z);
            }
            else
            {
                m_VerticalSpeed = transform.position.y < m_TargetPos.y ? 300 : -300;
            }
        }
    }
}
