/*
 * Uses the balloon skill when the owner falls off a cliff. When its cooldown ends, it revives the
 * owner if the owner is dead.
 */
using UnityEngine;

public class BalloonSkill : SkillEffect {
	public override bool DoAction (SKILL_ACTION action)
	{
		if( action == SKILL_ACTION.FALL_CLIFF )
		{
			return UseSkill();
		}
		return false;
	}
	
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_Owner.OnUseSkill(9,0,0);//默认为气球=9
		}
		return result;
	}
	
	protected override void CooldownFinish ()
	{
		if(m_Owner.IsDead())
		{
			m_Owner.StartRelive();
		}
	}
}
