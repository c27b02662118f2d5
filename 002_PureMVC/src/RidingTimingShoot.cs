/*
 * On mouse down, a riding owner plays its attack animation and fires one bullet after its shoot
 * time, or after 0.1 seconds if that time is zero.
 */
using UnityEngine;

public class RidingTimingShoot : SkillEffect {
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		m_bCooldown = true;
		base.InitSkill (owner, skill);
	}
	
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result && m_Owner.IsRiding())
		{
			m_Owner.PlayAttackAnimation();
			float shootDelay = m_Owner.m_ShootTime == 0 ? 0.1f : m_Owner.m_ShootTime;
			m_Owner.DelayDoAction(delegate(){
				// The delayed callback checks m_Skill again before it shoots.
				if(m_Skill != null)
					ShootBullet(1,m_Skill.skillEffect,m_Skill.hitEffect);
			},shootDelay);
		}
		return result;
	}

	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.MOUSE_DOWN)
		{
			UseSkill();
		}
		return base.DoAction (action);
	}
}
