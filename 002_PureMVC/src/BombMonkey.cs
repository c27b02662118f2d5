/*
 * Companion with a shoot time of 0.5 whose skill only enters the attack state.
 */
using UnityEngine;

public class BombMonkey : RunningCompanion {

    protected override void InitSelf()
    {
        m_ShootTime = 0.5f;
        base.InitSelf();
    }
    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        SetAttackState();
    }
}
