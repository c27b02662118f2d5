/*
 * Turns on the monster change check and plays an effect for resultNum seconds, counting down each
 * frame. After that it removes the effect, turns off the check and finishes.
 */
using UnityEngine;

public class MonsterChangeSkill : SkillEffect {
	float m_DurationTime;
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_DurationTime = skill.resultNum;
		MonsterChangeTrigger.GetInstance().StartCheck(true);
		m_Owner.PlayEffect(skill.skillEffect,"E_Chest");
	}

	protected override void OnFrame ()
	{
		if(m_DurationTime > 0)
		{
			m_DurationTime -= Time.deltaTime;
		}else
		{
			m_Owner.RemoveEffect(m_Skill.skillEffect);
			MonsterChangeTrigger.GetInstance().StartCheck(false);
			m_bFinish = true;
		}
	}
}
