/*
 * Shield that absorbs every collision hit while it lives and finishes when elapsed time reaches
 * the hero's extra shield time plus resultNum. It activates on the first frame its cooldown
 * allows. A refresh restarts elapsed time without changing the duration, and deletion removes the
 * chest effect.
 */
using UnityEngine;

public class TimingShield : SkillEffect {
	float m_PassTime;	//已经过的时间
	float m_DurationTime;	//持续时间
	int preTimespan;
	Transform t;

	public TimingShield(){
	}

	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag){
			m_Owner.PlayEffect(m_Skill.skillEffect, "E_Chest");
			m_PassTime = 0;
			m_DurationTime = ((Hero)m_Owner).ExtraShieldTime + m_Skill.resultNum;
			BaseLevelProxy mLevelProxy = LevelCommand.m_Proxy;
			mLevelProxy.AddStatisticsNum(StatisticsType.SHIELD_SECONDS, Mathf.CeilToInt(m_DurationTime));
		}
		return flag;
	}

	protected override void OnFrame ()
	{
		// A zero duration means the shield has not activated yet; once the duration is set, later
		// frames skip this call.
		if(m_DurationTime == 0){
			UseSkill();
		}
		if(m_Skill.resultNum != -1){
			m_PassTime += Time.deltaTime;
			if((m_DurationTime - m_PassTime) <= 1.2f && !m_bFinish){
				if(t == null)
					t = m_Owner.transform.FindChild(m_Skill.skillEffect);
				int idx = (int)((m_DurationTime - m_PassTime) / 0.2f);
				if(preTimespan != idx){
					preTimespan = idx;
					if(t != null)
						t.gameObject.SetActive(!t.gameObject.activeSelf);
				}
			}
			// With a resultNum of -1, time never advances, so the shield lasts until it is
			// removed.
			if(m_PassTime >= m_DurationTime){	//达到持续时间
				m_bFinish = true;
			}
		}
	}

	public override void RefreshSkill ()
	{
		base.RefreshSkill ();
		m_PassTime = 0;
	}

	public override void OnDeleteSkill ()
	{
		m_Owner.RemoveEffect(m_Skill.skillEffect);
		t = null;
		base.OnDeleteSkill ();
	}

	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.COLLITION_HURT){
			return true;
		}
		return false;
	}
}
