/*
 * Once at initialization, if the base check passes, adds resultNum to the hero owner's fruit
 * ratio.
 */
using UnityEngine;

public class LollipopSkill : SkillEffect {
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
			(m_Owner as Hero).AddExtraFruitRatio(m_Skill.resultNum);
		}
		return result;
	}
}
