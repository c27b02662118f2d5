/*
 * Spawns a named gain item at the owner's fire point and reports the use. This happens only when
 * the hero is alive and within 500 units, the base check passes, the owner is not riding, and the
 * level is not a reward scene.
 */
using UnityEngine;

public class CreateRidingItemSkill : SkillEffect {
	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result  && !m_Owner.IsRiding())
		{
			BaseLevelProxy proxy = LevelCommand.m_Proxy;
			bool isRewarding = proxy.IsRewardScene;
			if(!isRewarding)
			{
				//避免出现在Hero前面。
				Vector3 targetPos = CameraController.GetInstance().transform.position;
				// The item's target is 0.9 screen widths right of the camera, with y and z set to
				// zero.
				targetPos.Set(targetPos.x + GlobalVariables.screenWidth * 0.9f,0,0);
				GainItemCreator creator = new GainItemCreator();
				creator.CreateGainItem(m_Skill.bulletEffect,m_Owner.GetFirePointPosition(),GlobalFunctions. GetClipRoot(),targetPos);
				m_Owner.OnUseSkill(m_Skill.type,m_Skill.resultNum,0);
			}
		}
		return result;
	}

	protected override void OnFrame ()
	{
		Hero hero = Hero.GetInstance();
		if(hero == null || hero.IsDead())
			return;
		if(Vector3.Distance(hero.transform.position,m_Owner.transform.position) >500f)
			return;
		UseSkill();
	}
}
