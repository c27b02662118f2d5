/*
 * Tries the skill once at initialization. On success, it plays the hit effect on the owner and
 * reports the use.
 */
using UnityEngine;

public class FlySweetSkill : SkillEffect {
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		UseSkill();
	}

	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_Owner.PlayEffect(m_Skill.hitEffect,"E_Chest");
			m_Owner.OnUseSkill(m_Skill.type,m_Skill.resultNum,0);
		}
		return result;
	}
}
