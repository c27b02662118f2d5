/*
 * Using the skill arms the companion. The next enemy reported by its child AttackCheckTrigger
 * becomes the target and starts the attack state, and the flag is disarmed so each skill use takes
 * one enemy. On the attack's first frame, a delayed action 0.3 s later kills that target with
 * COLLISTION_DEAD and sends HIT_TARGET_DEAD. The state returns to moving once the attack animation
 * finishes.
 */
using UnityEngine;
using DG.Tweening;

public class NoodlePig : RunningCompanion
{

    private AttackCheckTrigger m_AttackCheck;

    private bool          m_bReadyToAttack;

    private BaseObject    m_NearTarget;

    protected override void InitSelf()
    {
        base.InitSelf();
        m_AttackCheck = GetComponentInChildren<AttackCheckTrigger>();
        // Without a trigger child, using the skill only sets the flag, and no enemy is ever
        // reported.
        if (m_AttackCheck)
        {
            m_AttackCheck.SetAttackAction(OnHitEnemy);
        }
    }

    private void OnHitEnemy(BaseObject enemy)
    {
        if (m_bReadyToAttack)
        {
            m_NearTarget = enemy;
            SetAttackState();
            m_bReadyToAttack = false;
        }
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        m_bReadyToAttack = true;
    }

    protected override void CheckAttackState()
    {
        AttackState attackState = m_CurrentState as AttackState;
        if (attackState != null)
        {   
            switch (attackState.m_Progress)
            {
                case AttackState.AttackProgress.NONE:
                    // Progress leaves NONE in the same frame, so the delayed kill is scheduled
                    // only once per attack.
                    attackState.m_Progress = AttackState.AttackProgress.START_ATTACK;

                    DelayDoAction(() =>
                    {
                        m_NearTarget.SetDeadState(DEAD_TYPE.COLLISTION_DEAD);

                        GlobalFunctions.SendNotification("HIT_TARGET_DEAD", m_NearTarget);
                        m_NearTarget = null;
                    }, 0.3f);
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
   
}
