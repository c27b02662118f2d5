/*
 * Runs once when the owner is reported already dead. It reports the use to the owner, turns on the
 * hero's magnet with the value 300 and plays an effect.
 */
using UnityEngine;

public class DeadSkill : SkillEffect {
	bool m_DeadAction;
	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.ALLREADY_DEAD && !m_DeadAction)
		{
			// Setting this flag makes later ALLREADY_DEAD actions do nothing.
			m_DeadAction = true;
			m_bFinish = true;
			return UseSkill();
		}
		return false;
	}
	
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_Owner.OnUseSkill(m_Skill.type,m_Skill.resultNum,0);
			
			Hero.GetInstance().SetMagnet(true,300f,false);
			Hero.GetInstance().PlayEffect("E_Citie_01","E_Chest");
		}
		return result;
	}
}
