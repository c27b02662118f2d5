/*
 * Running companion whose shoot time of 0.6 s is set before base initialization runs; using its
 * skill enters the attack state.
 */
using UnityEngine;
using DG.Tweening;

public class RadishMan : RunningCompanion
{
    protected override void InitSelf()
    {
        m_ShootTime = 0.6f;
        base.InitSelf();
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        SetAttackState();
    }
}
