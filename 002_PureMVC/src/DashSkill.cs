/*
 * On the first frame the hero is unprotected, puts a hero owner into a normal dash. The dash
 * distance is resultNum plus the hero's extra dash distance. The skill finishes once the base
 * check passes, even if the hero is riding and no dash starts.
 */
using UnityEngine;

public class DashSkill : SkillEffect {
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			if( m_Owner is Hero )
			{
				Hero hero = Hero.GetInstance();
				if(!hero.IsRiding())
				{
					float dashDistance = m_Skill.resultNum;//距离用秒表示。
					dashDistance += hero.ExtraDashDistance;
					(m_Owner as Hero).ChangeToDashState(true,dashDistance,false,DashState.DashType.Normal);
				}
			}
			m_bFinish = true;
		}
		return result;
	}
	
	/// <summary>
	/// If the skill is refreshed while the hero is already dashing, the current dash is updated to
	/// the same summed distance.
	/// </summary>
	public override void RefreshSkill ()
	{
		base.RefreshSkill ();
		if(Hero.GetInstance().IsDashing)
		{
			float dashDistance = m_Skill.resultNum;//距离用秒表示。
			dashDistance += Hero.GetInstance().ExtraDashDistance;
			(m_Owner as Hero).RefreshDashState(dashDistance);
		}
	}
	
	protected override void OnFrame ()
	{
		Hero hero = Hero.GetInstance();
		if(!hero.IsProtected)
		{
			UseSkill();
			m_bFinish = true;
		}
	}
}
