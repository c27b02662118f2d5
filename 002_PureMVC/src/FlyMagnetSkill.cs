/*
 * Turns on the owner's magnet with the value 25 + 25 × resultNum, so a resultNum of 2 gives 75. It
 * retries each frame until it succeeds once.
 */
using UnityEngine;

public class FlyMagnetSkill : SkillEffect {
	bool beUse;
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_Owner.SetMagnet(true,25 + m_Skill.resultNum * 25,false);
			m_Owner.PlayEffect(m_Skill.skillEffect,"E_Chest");
		}
		return result;
	}

	protected override void OnFrame ()
	{
		if(!beUse)
		{
			beUse = UseSkill();
		}
	}
}
