/*
 * Gives the hero a limited number of rescues, set to resultNum rounded up. Each block death ejects
 * the hero, plays the pendant's attack animation and spends one charge. When an ejection ends with
 * no charges left, the skill finishes and the pendant is removed.
 */
using UnityEngine;

public class BubbleGumSkill : SkillEffect {
	int m_HelpNum;
	Pendant m_Pendant;
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_HelpNum = Mathf.CeilToInt(m_Skill.resultNum);
		m_Pendant = m_Owner.GetComponentInChildren<Pendant>();
	}

	public override bool UseSkill()
	{
		// When no charges are left, it returns false at once and skips the base check.
		if(m_HelpNum <= 0)
		{
			return false;
		}
		bool result = base.UseSkill();
		if(result)
		{
			//启动弹开触发
			if( m_HelpNum > 0 )
			{
				Hero hero = Hero.GetInstance();
				hero.SetEjectionState(hero.ejectionData,EjectionState.EjectionType.BUBBLE_GUM);
				if(m_Pendant != null)
				{
					m_Pendant.PlayAttackAnimation();
				}
				m_HelpNum--;
				return true;
			}
		}
		return result;
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.BLOCK_DEAD)
		{
			return UseSkill();
		}else if(action == SKILL_ACTION.EJECTION_END)
		{
			if(m_Pendant != null)
			{
				m_Pendant.PlayIdeAni();
			}
			//关闭弹开效果
			if( m_HelpNum <= 0)
			{
				m_bFinish = true;
				//删除外形
				(m_Owner as Hero).RemovePendant();
			}
			return true;
		}
		return false;
	}
}
