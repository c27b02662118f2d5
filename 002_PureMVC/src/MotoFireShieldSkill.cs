/*
 * The third building destroyed while the shield is down raises the shield for resultNum seconds.
 * The shield is shown by a part attached to the owner. While it is up, each building or enemy kill
 * fires one bullet with no skill effect, and a collision hurt is reported as handled.
 */
using UnityEngine;

public class MotoFireShieldSkill : SkillEffect {
	int m_KillBuildingNum;
	bool m_bReadyShield;
	float m_PassTime;
	string m_PartName;
	
	Animator m_Ani;
	Animator PartAnimator
	{
		get
		{
			if(m_Ani == null)
			{
				// Cached after the first lookup of the child named m_PartName, which InitSkill
				// attaches.
				Transform part = m_Owner.transform.FindChild(m_PartName);
				m_Ani = part.GetComponent<Animator>();
			}
			return m_Ani;
		}
	}
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_KillBuildingNum = 0;
		m_PassTime = 0;
		m_PartName = skill.skillEffect;
		m_Owner.AddPart(skill.skillEffect,"E_Chest",null);
	}

	protected override void OnFrame ()
	{
		if(m_bReadyShield)
		{
			// With a resultNum of 5, the shield drops on the first frame at or past 5 seconds and
			// the part plays "stand".
			m_PassTime += Time.deltaTime;
			if(m_PassTime >= m_Skill.resultNum)
			{
				m_bReadyShield = false;
				if(PartAnimator != null)
				{
					PartAnimator.Play("stand");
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
			m_KillBuildingNum = 0;
			if(PartAnimator != null)
			{
				PartAnimator.Play("attack");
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
				// UseSkill resets this counter, so the next shield needs three more building
				// kills.
				if(m_KillBuildingNum > 2)
				{
					return UseSkill();
				}
			}else
			{
				//中震击模式。
				ShootBullet(1,string.Empty,m_Skill.hitEffect);
			}
		}else if(action == SKILL_ACTION.KILL_ENEMY)
		{
			if(m_bReadyShield)
			{
				//中震击模式。
				ShootBullet(1,string.Empty,m_Skill.hitEffect);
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
