/*
 * Holds resultNum rounded up shield charges, which are also passed to the ice cream child. Each
 * collision hurt spends one charge, and the skill finishes when the charges reach zero.
 */
using UnityEngine;

public class IceCreamShieldSkill : SkillEffect {
	IceCream m_IceCream;
	int m_ShieldNum;
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_ShieldNum = Mathf.CeilToInt(m_Skill.resultNum);
		m_IceCream = m_Owner.GetComponentInChildren<IceCream>();
		if(m_IceCream != null)
		{
			m_IceCream.OnUseSkill(skill.type,m_ShieldNum,0);
		}
	}
	
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result && m_ShieldNum > 0)
		{
			m_ShieldNum--;
			if(m_IceCream != null)
			{
				m_IceCream.DeleteOneShield();
			}
			if(m_ShieldNum == 0)
			{
				m_bFinish = true;
			}
			return true;
		}
		return result;
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.COLLITION_HURT)
		{
			// When the hero has a time shield skill, no charge is spent and false is returned.
			if(Hero.GetInstance().CheckHasSkill(SKILL_TYPE.TIMESHEILD))
			{
				return false;
			}
			return UseSkill();
		}
		return false;
	}
}
