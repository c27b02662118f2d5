/*
 * After every resultNum enemy kills, spawns a gain item at the hero's fire point. The item heads
 * for a point 800 units right of the camera.
 */
using UnityEngine;

public class PirateKillMonsterSkill : SkillEffect {
	int m_KillNum;
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_KillNum = (int)skill.resultNum;
	}
	
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			//避免出现在Hero前面。
			Vector3 targetPos = CameraController.GetInstance().transform.position;
			targetPos.Set(targetPos.x + 800,0,0);
			GainItemCreator creator = new GainItemCreator();
			// A null or empty bullet effect spawns a random item instead of a named one.
			if(string.IsNullOrEmpty(m_Skill.bulletEffect))
			{
				creator.CreateRandomGainItem(Hero.GetInstance().GetFirePointPosition(),GlobalFunctions.GetClipRoot(),targetPos);
			}else
			{
				creator.CreateGainItem(m_Skill.bulletEffect,Hero.GetInstance().GetFirePointPosition(),GlobalFunctions.GetClipRoot(),targetPos);
			}
		}
		return result;
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.KILL_ENEMY)
		{
			m_KillNum --;
			if(m_KillNum <= 0)
			{
				// The counter reloads before the use. With a resultNum of 3 it counts 2, 1, 0, so
				// the item spawns on the third kill.
				m_KillNum = (int)m_Skill.resultNum;
				return UseSkill();
			}
		}
		return false;
	}
}
