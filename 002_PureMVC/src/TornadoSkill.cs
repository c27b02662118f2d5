/*
 * Grows the owner with each building it destroys, by 0.5 scale for each of the first two. At the
 * third it sets scale 2 and uses the skill for resultNum seconds, after which scale returns to 1.
 * Buildings hit during that time are not counted.
 */
using UnityEngine;

public class TornadoSkill : SkillEffect {

	int m_KillBuildingNum;	//成功撞击建筑物数量
	bool m_bReadyAttack;	//满足条件
	float m_PassTime;	//已过去的时间
	float m_CurScale;

	public TornadoSkill(){
	}

	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_KillBuildingNum = 0;
		m_PassTime = 0;
		m_CurScale = 1;
	}
	
	protected override void OnFrame ()
	{
		if(m_bReadyAttack){
			m_PassTime += Time.deltaTime;
			if(m_PassTime >= m_Skill.resultNum){
				m_bReadyAttack = false;
				m_CurScale = 1;
				m_Owner.ChangeScale(m_CurScale, 0.5f);
			}
		}
	}
	
	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag){
			m_bReadyAttack = true;
			m_KillBuildingNum = 0;
			m_PassTime = 0;
			m_Owner.OnUseSkill(m_Skill.type, m_Skill.resultNum, 0);
		}
		return flag;
	}

	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.KILL_BUILDING && !m_bReadyAttack){
			m_KillBuildingNum ++;
			// Starting from scale 1, the first hit gives 1.5, the second 2.0, and the third sets 2
			// and triggers the skill.
			if(m_KillBuildingNum > 2){
				m_CurScale = 2;
				m_Owner.ChangeScale(m_CurScale, 0.5f);
				return UseSkill();
			}else{
				m_CurScale += 0.5f;
				m_Owner.ChangeScale(m_CurScale, 0.5f);
			}
		}
		return false;
	}
}
