/*
 * Makes a pirate bear owner start building whenever the base check allows. It only tries while the
 * hero is alive, the level is not a reward scene, and the hero is no more than 500 units away.
 */
using UnityEngine;

public class CreateCannonSkill : SkillEffect {
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_bCooldown = true;
	}
	
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			(m_Owner as PirateBear).StartReadyBuilding();
		}
		return result;
	}

	protected override void OnFrame ()
	{
		Hero hero = Hero.GetInstance();
		if(hero == null || hero.IsDead())
			return;
		BaseLevelProxy proxy = LevelCommand.m_Proxy;
		bool isRewarding = proxy.IsRewardScene;
		if(isRewarding)
			return;
		if(Vector3.Distance(hero.transform.position,m_Owner.transform.position) >500f)
			return;
		UseSkill();
	}
}
