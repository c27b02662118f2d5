/*
 * Tries the skill every frame, and each success sets the owner's glide duration to resultNum.
 */
using UnityEngine;

public class GlideSkill : SkillEffect {
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
	}

	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_Owner.SetGlideDuration(m_Skill.resultNum);
		}
		return result;
	}
	
	protected override void OnFrame ()
	{
		UseSkill();
	}
}
