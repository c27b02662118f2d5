/*
 * Counts enemies killed by the zombie owner and, on the sixth, uses the skill to rage for
 * resultNum seconds. When the rage ends it signals the owner again with a zero value. Kills during
 * rage are not counted.
 */
using UnityEngine;

public class ZombieSkill : SkillEffect {

	int m_KillOtherNum;	//杀死其他精灵的数量
	bool m_bReadyRage;	//准备暴走
	float m_PassTime;

	public ZombieSkill(){
	}

	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_KillOtherNum = 0;
		m_PassTime = 0;
	}

	protected override void OnFrame ()
	{
		if(m_bReadyRage){
			m_PassTime += Time.deltaTime;
			if(m_PassTime >= m_Skill.resultNum){
				m_bReadyRage = false;
				m_Owner.OnUseSkill(m_Skill.type, 0, 0);
			}
		}
	}

	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag){
			m_bReadyRage = true;
			m_PassTime = 0;
			m_KillOtherNum = 0;
			m_Owner.OnUseSkill(m_Skill.type, m_Skill.resultNum, 0);
		}
		return flag;
	}

	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.ZOMBIE_KILL_ENEMY && !m_bReadyRage){
			m_KillOtherNum ++;
			// The threshold is more than 5, so kills 1 to 5 only update the owner's count effect.
			if(m_KillOtherNum > 5){
				return UseSkill();
			}else{
				((Zombie)m_Owner).PlayEffectNum(m_KillOtherNum);
			}
		}
		return false;
	}
}
