/*
 * Companion whose skill is a jump and slam. CheckAttackState walks the attack state through its
 * stages: it rises until the skill time or a height is reached, falls until it is grounded, and
 * then sends KILL_REGION_UNIT.
 */
using UnityEngine;

public class Dinosaur : RunningCompanion
{
    public float m_SkillDuration = 0;   //技能持续时间
    private float m_PassTime = 0;       //技能已经过的时间

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        // resultNum is the rise time in seconds, and m_PassTime counts up from here across all
        // stages.
        m_SkillDuration = resultNum;
        m_PassTime = 0;
        SetAttackState();
    }

    /// <summary>
    /// 跳起后砸向地面
    /// </summary>
    protected override void CheckAttackState()
    {
        AttackState attackState = m_CurrentState as AttackState;
        if (null == attackState)
        {
            return;
        }

        m_PassTime += Time.deltaTime;
        switch (attackState.m_Progress)
        {
            case AttackState.AttackProgress.NONE:
                attackState.m_Progress = AttackState.AttackProgress.START_ATTACK;
                break;
            case AttackState.AttackProgress.START_ATTACK:
                {
                    gameObject.layer = LayerMask.NameToLayer("Jump");
                    m_HorizontalSpeed = MoveSpeed * 2;
                    m_VerticalSpeed = 1000;
                    // Rising runs at double MoveSpeed and ends at whichever comes first. With
                    // resultNum 0.3 the fall starts after 0.3 s, unless y reaches 200 earlier.
                    if (m_PassTime >= m_SkillDuration || transform.position.y >= 200)
                    {
                        attackState.m_Progress = AttackState.AttackProgress.END_ATTACK;
                    }
                }
                break;
            case AttackState.AttackProgress.END_ATTACK:
                {
                    gameObject.layer = LayerMask.NameToLayer("HitGround");
                    m_VerticalSpeed = -1500;
                    // Landing is detected from the controller's Below collision flag. The kill is
                    // sent once, and the move state is restored when the FINISH stage next runs.
                    if ((m_Controller.collisionFlags & CollisionFlags.Below) != 0)
                    {
                        attackState.m_Progress = AttackState.AttackProgress.FINISH;
                        KillAllEnemyAndBuilding();
                        return;
                    }
                }
                break;
            case AttackState.AttackProgress.FINISH:
                SetMoveState();
                break;
        }
    }

    /// <summary>
    /// 消灭范围内的敌人和建筑
    /// </summary>
    private void KillAllEnemyAndBuilding()
    {
        GlobalFunctions.SendNotification("KILL_REGION_UNIT", 1000);
    }
}
