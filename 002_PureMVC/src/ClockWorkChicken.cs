/*
 * Companion with a shoot time of 0.25 whose skill attacks and then returns to moving 0.5 later.
 */
using UnityEngine;

public class ClockWorkChicken : RunningCompanion
{
    protected override void InitSelf()
    {
        m_ShootTime = 0.25f;
        base.InitSelf();
    }
    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        SetAttackState();

		DelayDoAction(StartMove, 0.5f);
    }

	void StartMove()
	{
		SetMoveState ();
	}
}
