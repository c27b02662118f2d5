/*
 * Adds resultNum to the hero owner's kill score ratio once at initialization, with no base check.
 */
using UnityEngine;

public class KillScoreAddSkill : SkillEffect {
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		UseSkill();
	}
	
	public override bool UseSkill()
	{
		(m_Owner as Hero).AddExtraKillScoreRatio(m_Skill.resultNum);
		return true;
	}
}
