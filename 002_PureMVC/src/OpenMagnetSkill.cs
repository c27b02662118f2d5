/*
 * Turns on the owner's magnet with the value 300 and plays an effect. It retries each frame while
 * the hero is unprotected until it succeeds once.
 */
using UnityEngine;

public class OpenMagnetSkill : SkillEffect {
	bool beUse;
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_Owner.SetMagnet(true,300f,true);
			m_Owner.PlayEffect(m_Skill.skillEffect,"E_Chest");
		}
		return result;
	}

	protected override void OnFrame ()
	{
		if(beUse)
		{
			return;
		}
		Hero hero = Hero.GetInstance();
		if(!hero.IsProtected)
		{
			beUse = UseSkill();
		}

	}
}
