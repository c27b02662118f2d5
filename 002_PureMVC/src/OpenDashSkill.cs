/*
 * Dashes a hero owner by resultNum on the first frame the hero is unprotected and the base check
 * passes, then finishes. A riding owner gets false before the base check runs.
 */
using UnityEngine;

public class OpenDashSkill : SkillEffect {
	public override bool UseSkill()
	{
		if(m_Owner.IsRiding())
		{
			return false;
		}
		bool result = base.UseSkill();
		if(result)
		{
			if( m_Owner is Hero )
			{
				float dashDistance = m_Skill.resultNum;//距离用秒表示。
				(m_Owner as Hero).ChangeToDashState(true,dashDistance,false,DashState.DashType.Normal);
			}
			m_bFinish = true;
		}
		return result;
	}
	
	protected override void OnFrame ()
	{
		Hero hero = Hero.GetInstance();
		if(!hero.IsProtected)
		{
			if(UseSkill())
			{
				m_bFinish = true;
			}
		}
	}
}
