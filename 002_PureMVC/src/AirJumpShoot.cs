/*
 * Shoots bullets when the owner makes a midair jump and the base skill check passes.
 */
using UnityEngine;

public class AirJumpShoot : SkillEffect {
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			// The bullet count is resultNum rounded up, so a resultNum of 2.3 fires 3 bullets.
			ShootBullet(Mathf.CeilToInt(m_Skill.resultNum),m_Skill.skillEffect,m_Skill.hitEffect);
		}
		return result;
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		switch(action)
		{
		case SKILL_ACTION.JUMP_AIR:
			return UseSkill();
		}
		return false;
	}
}
