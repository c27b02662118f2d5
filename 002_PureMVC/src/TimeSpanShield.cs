/*
 * Shield that lasts the hero's extra shield time plus resultNum seconds and absorbs collision hits
 * while time remains. It starts in cooldown, so the first use waits cdTime.
 */
using UnityEngine;

public class TimeSpanShield : SkillEffect {
	
	float m_DurationTime;	//持续时间
	int preTimespan;
	Transform t;

	public TimeSpanShield(){
	}

	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_bCooldown = true;
	}

	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag){
			m_Owner.PlayEffect(m_Skill.skillEffect, "E_Chest");
			m_DurationTime = ((Hero)m_Owner).ExtraShieldTime + m_Skill.resultNum;
			BaseLevelProxy mLevelProxy = LevelCommand.m_Proxy;
			mLevelProxy.AddStatisticsNum(StatisticsType.SHIELD_SECONDS, Mathf.CeilToInt(m_DurationTime));
		}
		return flag;
	}
	
	protected override void OnFrame ()
	{
		// Tried every frame; each success resets the duration and replays the effect.
		UseSkill();
		if(m_Skill.resultNum != -1 && m_DurationTime > 0){
			m_DurationTime -= Time.deltaTime;
			if(m_DurationTime <= 1.2f){
				if(t == null)
					t = m_Owner.transform.FindChild(m_Skill.skillEffect);
				// In the final 1.2 s the effect toggles whenever the 0.2 s bucket changes (1.1 s
				// gives 5, 0.9 s gives 4), which makes it blink.
				int idx = (int)(m_DurationTime / 0.2f);
				if(preTimespan != idx){
					preTimespan = idx;
					t.gameObject.SetActive(!t.gameObject.activeSelf);
				}
			}
			if(m_DurationTime <= 0){
				m_Owner.RemoveEffect(m_Skill.skillEffect);
				m_DurationTime = 0;
			}
		}
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.COLLITION_HURT){
			return m_DurationTime > 0;
		}
		return false;
	}
}
