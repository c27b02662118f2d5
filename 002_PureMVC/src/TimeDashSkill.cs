/*
 * Starts a hero time dash after each completed jump, lasting resultNum seconds, and plays the
 * pendant's attack animation. Once that time runs out, OnFrame sends a dash-distance notification
 * every frame until an abort action clears the dash state.
 */
using UnityEngine;

public class TimeDashSkill : SkillEffect {

	bool m_bStartDash;	//开始加速
	float m_DashTime;	//加速时间
	Pendant m_Pendant;

	public TimeDashSkill(){
	}

	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_Pendant = m_Owner.GetComponentInChildren<Pendant>();
	}

	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag && m_Owner is Hero){
			Hero player = Hero.GetInstance();
			// Returns false while dashing or riding, but the base call has already started
			// cooldown.
			if(player.IsDashing || player.IsRiding()){
				return false;
			}
			player.StartTimeDash();
			m_DashTime = m_Skill.resultNum;
			if(m_Pendant != null)
				m_Pendant.PlayAttackAnimation();
			m_bStartDash = true;
		}
		return flag;
	}
	
	protected override void OnFrame ()
	{
		if(m_bStartDash){
			m_DashTime -= Time.deltaTime;
			if(m_DashTime <= 0){
				GlobalFunctions.SendNotification("CHANGE_HERO_DASH_DISTANCE", 0);
			}
		}
	}

	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.AFTER_JUMPCOMPLETE){
			return UseSkill();
		}else if(action == SKILL_ACTION.ABORT_TIME_DASH){
			m_DashTime = 0;
			m_bStartDash = false;
			if(m_Pendant != null)
				m_Pendant.PlayIdeAni();
			return true;
		}
		return false;
	}
}
