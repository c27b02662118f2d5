/*
 * On the first frame the base check passes, sets the hero's extra jump count to resultNum as an
 * integer, then finishes.
 */
using UnityEngine;

public class ChangeJumpCountSkill : SkillEffect {
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			Hero hero = Hero.GetInstance();
			if(hero)
			{
				hero.SetExtraJumpCount((int)m_Skill.resultNum);
				m_bFinish = true;
			}
		}
		return result;
	}
	
	protected override void OnFrame ()
	{
		UseSkill();
	}
}
