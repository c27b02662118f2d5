/*
 * Once the skill is used, the companion searches every frame for the nearest unit within 500
 * units. When it finds one, it enters the attack state with both speed scales at zero.
 * CheckAttackState then runs the attack as a chain of tweens. It dashes in 0.4 s to a point 50
 * units left of the target and, on arrival, kills the target and sends HIT_TARGET_DEAD. It then
 * tweens back to m_TargetPos in 0.6 s, restores its speed scales and returns to moving. m_bIsMove
 * makes sure the dash tween is started only once per attack.
 */
using UnityEngine;
using DG.Tweening;

public class Hornet : FlyCompanion
{
    private bool                m_bFindNear;
    private BaseObject     m_NearTarget;
    private Vector3             m_AttackPos;

    private bool                m_bIsMove;

    /// <summary>
    /// Resetting m_bIsMove here lets the next attack start its dash tween again.
    /// </summary>
    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        m_bFindNear = true;
        m_bIsMove = false;
    }

    protected override void OnFrame()
    {
        base.OnFrame();
        // The search runs only while no target is held, so a pending attack is never retargeted;
        // m_bFindNear stays true until a unit is found.
        if (m_bFindNear && m_NearTarget == null)
        {
            m_NearTarget = GlobalFunctions.FindNearestUnit(transform.position, 500);
            if (m_NearTarget != null)
            {
                MoveToTargetPos();
                m_bFindNear = false;
            }
        }
    }

    private void MoveToTargetPos()
    {
        if (m_NearTarget != null)
        {
            // With both scales at zero, MoveObject.OnFrame produces no controller motion, so only
            // the tweens move the body.
            HorSpeedScale = 0;
            VerSpeedScale = 0;

            // The aim point is 50 units left of the target at z 0. For example, a target at (300,
            // 20) gives (250, 20, 0).
            m_AttackPos = new Vector3(m_NearTarget.transform.position.x - 50, m_NearTarget.transform.position.y, 0);

            SetAttackState();
        }
    }

    private void HurtTarget()
    {
        if (m_NearTarget != null && !m_NearTarget.IsDead())
        {
            m_NearTarget.SetDeadState(DEAD_TYPE.COLLISTION_DEAD);

            GlobalFunctions.SendNotification("HIT_TARGET_DEAD", m_NearTarget);
            m_NearTarget = null;
        }
    }

    protected override void CheckAttackState()
    {
        AttackState attackState = m_CurrentState as AttackState;
        if (attackState != null)
        {
            switch (attackState.m_Progress)
            {
                case AttackState.AttackProgress.NONE:
                    if (!m_bIsMove)
                    {
                        m_bEnMove = false;
                        transform.DOMove(m_AttackPos, 0.4f).OnComplete(() => { HurtTarget(); });
                        m_bIsMove = true;
                    }

                    if (attackState.IsFinish())
                    {
                        attackState.m_Progress = AttackState.AttackProgress.START_ATTACK;
                    }
                    break;
                case AttackState.AttackProgress.START_ATTACK:
                    attackState.m_Progress = AttackState.AttackProgress.END_ATTACK;

                    transform.DOMove(m_TargetPos, 0.6f).OnComplete(() => { attackState.m_Progress = AttackState.AttackProgress.FINISH; });
                    break;
                case AttackState.AttackProgress.END_ATTACK:
                    break;
                case AttackState.AttackProgress.FINISH:
                    HorSpeedScale = 1;
                    VerSpeedScale = 1;
                    SetMoveState();
                    m_bEnMove = true;
                    m_NearTarget = null;
                    break;
            }
        }
    }
}
