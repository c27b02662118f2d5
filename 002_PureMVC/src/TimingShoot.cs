/*
 * Fires a volley of resultNum (rounded up) bullets each time cooldown ends, unless the owner is
 * riding. It starts in cooldown. The shot follows the attack animation after the owner's shoot
 * time, or after 0.1 s if that is zero.
 */
using UnityEngine;

public class TimingShoot : SkillEffect {

	public TimingShoot(){
	}

	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		m_bCooldown = true;
		base.InitSkill (owner, skill);
	}

	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag && !m_Owner.IsRiding()){
			m_Owner.PlayAttackAnimation();
			float dTime = m_Owner.m_ShootTime == 0 ? 0.1f : m_Owner.m_ShootTime;
			m_Owner.DelayDoAction(delegate() {
				if(m_Skill != null)
					ShootBullet(Mathf.CeilToInt(m_Skill.resultNum), m_Skill.skillEffect, m_Skill.hitEffect);
			}, dTime);
		}
		return flag;
	}

	protected override void OnFrame ()
	{
		UseSkill();
	}
}
