/*
 * Keeps a hero owner invincible for resultNum seconds, calling UseSkill every frame. Deleting the
 * skill clears the invincibility.
 */
using UnityEngine;

public class InvincibleSkill : SkillEffect {
	float m_PassTime;
	float m_DurationTime;
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			if( m_Owner is Hero )
			{
				(m_Owner as Hero).SetInvincible(true);
				m_PassTime = 0;
				m_DurationTime = m_Skill.resultNum;
			}
		}
		return result;
	}
	
	protected override void OnFrame ()
	{
		UseSkill();
		//如果是-1则无限循环。
		if(m_Skill.resultNum != -1)
		{
			// Each successful UseSkill resets m_PassTime to 0, so the duration counts from the
			// most recent success.
			m_PassTime += Time.deltaTime;
			if(m_PassTime >= m_DurationTime)
			{
				m_bFinish = true;
			}
		}
	}
	
	public override void OnDeleteSkill()
	{
		if( m_Owner is Hero )
		{
			(m_Owner as Hero).SetInvincible(false);
		}
		base.OnDeleteSkill();
	}
}
