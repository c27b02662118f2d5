/*
 * Gives resultNum rounded up rescues. On a block death the hero is ejected and the attached part
 * plays "attack". When the ejection ends the part plays "stand". If no charges are left then, the
 * part is removed and the skill finishes.
 */
using UnityEngine;

public class MotoBubbleSkill : SkillEffect {
	int m_HelpNum;
	Animator m_Ani;
	string m_PartName;
	
	Animator PartAnimator
	{
		get
		{
			// The animator is looked up on first use and then cached. The part is added in
			// InitSkill, so InitSkill must run before the first lookup.
			if(m_Ani == null)
			{
				Transform part = m_Owner.transform.FindChild(m_PartName);
				m_Ani = part.GetComponent<Animator>();
			}
			return m_Ani;
		}
	}
	
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_HelpNum = Mathf.CeilToInt(m_Skill.resultNum);
		m_PartName = skill.skillEffect;
		m_Owner.AddPart(skill.skillEffect,"E_Chest",null);
	}

	public override bool UseSkill()
	{
		// When no charges are left, it returns false without the base check.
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
				if(PartAnimator != null)
				{
					PartAnimator.Play("attack");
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
			if(PartAnimator != null)
			{
				PartAnimator.Play("stand");
			}
			//关闭弹开效果
			if( m_HelpNum <= 0)
			{
				m_bFinish = true;
				//删除外形
				(m_Owner as Hero).RemovePart(m_PartName);
			}
			return true;
		}
		return false;
	}
}
