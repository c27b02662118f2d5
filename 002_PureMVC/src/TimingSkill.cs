/*
 * Starts in cooldown. Each time cooldown ends, it plays the hit effect on the owner's chest and
 * passes the skill type and resultNum to the owner.
 */
using UnityEngine;

public class TimingSkill : SkillEffect {

	public TimingSkill(){
	}

	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		m_bCooldown = true;
		base.InitSkill (owner, skill);
	}

	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag){
			m_Owner.PlayEffect(m_Skill.hitEffect, "E_Chest");
			m_Owner.OnUseSkill(m_Skill.type, m_Skill.resultNum, 0);
		}
		return flag;
	}

	protected override void OnFrame ()
	{
		UseSkill();
	}
}
