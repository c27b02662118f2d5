/*
 * Tries the skill each frame while the hero is alive, unprotected and within 500 units. A
 * successful use is reported to the owner unless the owner is riding.
 */
using UnityEngine;

public class CreateGainItemSkill : SkillEffect {
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result && !m_Owner.IsRiding())
		{
			m_Owner.OnUseSkill(m_Skill.type,m_Skill.resultNum,m_SkillId);
		}
		return result;
	}

	protected override void OnFrame ()
	{
		Hero hero = Hero.GetInstance();
		if(hero == null || hero.IsDead() || hero.IsProtected)
			return;
		if(Vector3.Distance(hero.transform.position,m_Owner.transform.position) >500f)
			return;
		UseSkill();
	}
}
