/*
 * Counts buildings destroyed while the shield is down, and the third one triggers the skill and
 * raises the shield for resultNum seconds. While the shield is up, each building or enemy kill
 * fires one bullet. A collision hurt is reported as handled.
 */
using UnityEngine;

public class FireShieldSkill : SkillEffect {
	int m_KillBuildingNum;
	bool m_bReadyShield;
	float m_PassTime;
	Pendant m_Pendant;
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_KillBuildingNum = 0;
		m_PassTime = 0;
		m_Pendant = m_Owner.GetComponentInChildren<Pendant>();
	}

	protected override void OnFrame ()
	{
		if(m_bReadyShield)
		{
			// Time builds up only while the shield is up. With a resultNum of 5, the shield drops
			// on the first frame at or past 5 seconds.
			m_PassTime += Time.deltaTime;
			if(m_PassTime >= m_Skill.resultNum)
			{
				m_bReadyShield = false;
				if(m_Pendant)
				{
					m_Pendant.PlayIdeAni();
				}
			}
		}
	}
	
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_bReadyShield = true;
			m_PassTime = 0;
			// Resetting the counter means three more building kills are needed after this shield
			// ends.
			m_KillBuildingNum = 0;
			if(m_Pendant)
			{
				m_Pendant.PlayAttackAnimation();
			}
		}
		return result;
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.KILL_BUILDING)
		{
			if(!m_bReadyShield)
			{
				m_KillBuildingNum ++;
				if(m_KillBuildingNum > 2)
				{
					return UseSkill();
				}
			}else
			{
				//中震击模式。
				ShootBullet(1,m_Skill.skillEffect,m_Skill.hitEffect);
			}
		}else if(action == SKILL_ACTION.KILL_ENEMY)
		{
			if(m_bReadyShield)
			{
				//中震击模式。
				ShootBullet(1,m_Skill.skillEffect,m_Skill.hitEffect);
			}
		}else if(action == SKILL_ACTION.COLLITION_HURT)
		{
			if(m_bReadyShield)
			{
				//给行为树锁定部分，进入该技能状态。
				return true;
			}
		}
		return false;
	}
}
