/*
 * A flying companion that reacts only to skill 9, by getting ready to be ridden. Mouse control is
 * turned off for riding at init. While ridden it is drawn 1.5 times larger and plays its up
 * animation on reaching the hero. The ride ends at m_TargetPos.y.
 */
using DG.Tweening;
using UnityEngine;

public class Balloon : FlyCompanion
{

    protected override void InitSelf()
    {
        base.InitSelf();
        
        bRidingDisMouse = true;
    }

    public override void OnUseSkill(int skillType,float resultNum = 0, int skillid = 0)
    {
        if (skillType == 9)
        {
            ReadyStartRiding();
        }
    }

    public override void SetRiding(bool bo)
    {
        base.SetRiding(bo);
        if (bo)
        {
            // The scale grows only on entering. OnEndRiding resets it without calling the base.
            transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
        }
    }

    protected override void OnEndRiding()
    {
        transform.localScale = Vector3.one;
    }

    protected override bool OnHitHero()
    {
        if (m_RidingChecker)
        {
            m_RidingChecker.gameObject.SetActive(false);
        }
        m_BodyAni.PlayAnimation("up", true, m_TimeScale);
        return base.OnHitHero();
    }

    public void PlayFlyAni()
    {
        
        m_BodyAni.PlayAnimation("fly",true, m_TimeScale);
    }

    public override void StartRelive()
    {
        // The controller is re-enabled before the base relive runs.
        m_Controller.enabled = true;
        base.StartRelive();
    }

    public override string GetRidingAniLabel()
    {
        return "riding_01";
    }

    protected override void OnFrame()
    {
        base.OnFrame();
        if (IsRiding())
        {
            if (transform.position.y >= m_TargetPos.y)
            {
                // Unless the current state ID is 8, the balloon is sent to its dead state, and
                // END_RIDING is sent either way.
                if (m_CurrentState.ID != 8)
                {
                    SetDeadState(DEAD_TYPE.COLLISTION_DEAD);
                }
                GlobalFunctions.SendNotification("END_RIDING");
            }
        }
    }
   
    /// <summary>
    /// Left empty, so no UI card is played for this companion.
    /// </summary>
    protected override void PlayUICard()
    {
    }
}
