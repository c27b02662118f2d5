/*
 * Works with a ladybird owner. While idle it tries the skill each frame, then stays running until
 * removed. An add action gives resultNum shield hits, and each collision hurt spends one. The last
 * hit removes the effect and ends the ladybird's stay.
 */
using UnityEngine;

public class LadybirdSkill : SkillEffect {
	float m_ShieldNum;
	bool m_IsRuning;
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		m_bCooldown = true;
		base.InitSkill (owner, skill);
	}
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_Owner.OnUseSkill(m_Skill.type,0,0);
			m_IsRuning = true;
		}
		return result;
	}
	
	protected override void OnFrame ()
	{
		if(m_IsRuning)
		{
			return;
		}
		UseSkill();
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		switch(action)
		{
		case SKILL_ACTION.ADD_LADY_SHIELD:
			{
				m_ShieldNum = m_Skill.resultNum;
				Hero.GetInstance().PlayEffect(m_Skill.hitEffect,"E_Chest");
				return true;
			}
		case SKILL_ACTION.COLLITION_HURT:
			{
				if( m_ShieldNum > 0 )
				{
					m_ShieldNum--;
					if(m_ShieldNum == 0)
					{
						Hero.GetInstance().RemoveEffect(m_Skill.hitEffect);
						(m_Owner as Ladybrid).AbortStay();
					}
					return true;
				}
			}
			break;
		case SKILL_ACTION.REMOVE_LADY_SHIELD:
			{
				// Removal returns the skill to idle, so OnFrame tries again, and it clears any
				// hits left.
				m_IsRuning = false;
				m_bCooldown = true;
				m_ShieldNum = 0;
			}
			break;
		}
		return false;
	}
}
