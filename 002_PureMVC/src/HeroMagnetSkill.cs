/*
 * Turns on the owner's magnet for the hero's extra magnet time plus resultNum seconds. It adds
 * that duration, rounded up, to the level statistics. Deleting the skill turns the magnet off and
 * removes the effect.
 */
using UnityEngine;

public class HeroMagnetSkill : SkillEffect {
	float m_PassTime;
	float m_DurationTime;
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_Owner.SetMagnet(true,300f,false);
			m_Owner.PlayEffect(m_Skill.skillEffect,"E_Chest");
			m_PassTime = 0;
			m_DurationTime = (m_Owner as Hero).ExtraMagnetTime + m_Skill.resultNum;
			BaseLevelProxy proxy = LevelCommand.m_Proxy as BaseLevelProxy;
			proxy.AddStatisticsNum(StatisticsType.MAGNET_SECONDS,Mathf.CeilToInt(m_DurationTime));
		}
		return result;
	}
	
	public override void RefreshSkill ()
	{
		base.RefreshSkill ();
		m_PassTime = 0;
	}
	
	protected override void OnFrame ()
	{
		// A zero duration means no use has succeeded yet, so it retries.
		if(m_DurationTime == 0)
		{
			UseSkill();
		}
		// A resultNum of -1 makes the magnet last until the skill is deleted.
		if(m_Skill.resultNum != -1)
		{
			m_PassTime += Time.deltaTime;
			if(m_PassTime >= m_DurationTime)
			{
				m_bFinish = true;
			}
		}
	}
	
	public override void OnDeleteSkill()
	{
		m_Owner.SetMagnet(false,0,false);
		m_Owner.RemoveEffect(m_Skill.skillEffect);
		base.OnDeleteSkill();
	}
}
