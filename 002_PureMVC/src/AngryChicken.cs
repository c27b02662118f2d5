/*
 * A running companion whose skill makes its next move check launch a faster, higher jump and a
 * quick drop. On landing it plays an attack effect with a camera shake, and 0.2 s later it sends a
 * region kill request. m_NeedJump is set by the skill and consumed by CheckMoveState. m_NeedAttack
 * then turns jump or fall completion into StartAttack. The jump speed is scaled in place on
 * jumpData and restored in SetMoveState from m_JumpSpeed.
 */
using DG.Tweening;
using UnityEngine;

public class AngryChicken : RunningCompanion
{
    public float m_AttackMoveScale;
    public float m_AttackJumpScale;

    private bool m_NeedJump;
    private bool m_NeedAttack;

    private float m_JumpSpeed;


    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        m_NeedJump = true;
    }

    protected override void CheckMoveState()
    {
        base.CheckMoveState();
        if (m_NeedJump)
        {
            HorSpeedScale = m_AttackMoveScale;
            // The speed is saved before scaling so SetMoveState can restore it. For example, speed
            // 10 with a scale of 1.5 becomes 15 for this jump and returns to 10 afterwards.
            m_JumpSpeed = jumpData.jumpSpeed;
            jumpData.jumpSpeed *= m_AttackJumpScale;
            SetJumpState(jumpData);

            m_NeedAttack = true;
            m_NeedJump = false;
        }
    }

    public override bool SetJumpState(JumpData jumpData, bool bAirJump = false)
    {
        // CheckMoveState also comes through here while m_NeedJump is still true. Clearing the flag
        // in both places means one skill use yields one boosted jump.
        if (m_NeedJump)
        {
            m_NeedJump = false;
        }

        return base.SetJumpState(jumpData, bAirJump);
    }

    protected override void OnJumpDown()
    {
        base.OnJumpDown();
        if (m_NeedAttack)
        {
            // Only the descent of a skill jump is sped up, by a factor of 2.5.
            VerSpeedScale = 2.5f;
        }

    }
    protected override void OnJumpFinish(bool bNeedFall)
    {
        // The base landing is skipped when an attack is pending. StartAttack then hands control to
        // the attack state.
        if (m_NeedAttack)
        {
            StartAttack();
        }
        else
        {
            base.OnJumpFinish(bNeedFall);
        }

    }
    protected override void OnFallFinish()
    {
        if (m_NeedAttack)
        {
            StartAttack();
        }
        else
        {
            base.OnFallFinish();
        }
    }

    private void StartAttack()
    {
        HorSpeedScale = 0.5f;
        VerSpeedScale = 1f;
        SetAttackState();
        
        // The kill waits 0.2 s after the effect and shake start.
        DelayDoAction(HurtTarget, 0.2f);
        m_NeedAttack = false;
    }

    public override bool SetAttackState()
    {
        PlayEffect("E_Caiguai_01", "E_Chest");
        CameraController.GetInstance().StartShake(0.3f, false);
        return base.SetAttackState();
    }

    private void HurtTarget()
    {
        KillAllEnemyAndBuilding();
    }

    protected override void CheckAttackState()
    {
        var attackState = m_CurrentState as AttackState;
        if (attackState != null)
        {
            switch (attackState.m_Progress)
            {
                case AttackState.AttackProgress.NONE:
                    attackState.m_Progress = AttackState.AttackProgress.START_ATTACK;
                    break;
                case AttackState.AttackProgress.START_ATTACK:
                    if (attackState.IsFinish())
                    {
                        attackState.m_Progress = AttackState.AttackProgress.FINISH;
                    }
                    break;
                case AttackState.AttackProgress.END_ATTACK:
                    break;
                case AttackState.AttackProgress.FINISH:
                    SetMoveState();
                    break;
            }
        }
    }

    public override bool SetMoveState()
    {
        
        HorSpeedScale = 1;
        VerSpeedScale = 1;
        // A zero value means no skill jump has happened yet, so jumpData is left as it is.
        if (m_JumpSpeed != 0)
        {
            jumpData.jumpSpeed = m_JumpSpeed;
        }
        return base.SetMoveState();
    }

    private void KillAllEnemyAndBuilding()
    {
        // Sends the region kill notification with 1000 as its payload.
        GlobalFunctions.SendNotification("KILL_REGION_UNIT", 1000);
    }
}
