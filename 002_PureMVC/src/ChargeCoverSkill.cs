/*
 * Retries every frame until the base check passes. Then it adds resultNum to the hero's extra
 * magnet, shield and riding times and finishes.
 */
using UnityEngine;

public class ChargeCoverSkill : SkillEffect {
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			Hero hero = Hero.GetInstance();
			if(hero)
			{
				hero.AddExtraMagnetTime(m_Skill.resultNum);
				hero.AddExtraShieldTime(m_Skill.resultNum);
				hero.AddExtraRidingTime(m_Skill.resultNum);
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
