/*
 * When the jump count runs out, finds the farthest unit from the owner using resultNum. It plays
 * an effect on that unit, kills it and sends a hit-target-dead notification.
 */
using UnityEngine;

public class SeaWaveSkill : SkillEffect {
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			BaseObject target = GlobalFunctions.FindFarthestUnit(m_Owner.transform.position,m_Skill.resultNum);
			if(target)
			{
				target.PlayEffect(m_Skill.skillEffect,"E_Chest");
				target.SetDeadState(DEAD_TYPE.SKILLEFFECT_DEAD,false);
				GlobalFunctions.SendNotification("HIT_TARGET_DEAD",target);
			}
		}
		return result;
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.JUMPCOUNT_OVER)
		{
			return UseSkill();
		}
		return false;
	}
}
