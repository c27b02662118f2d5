/*
 * Uses the skill once, on the first frame the hero is not protected, dashing or riding, passing
 * its type and resultNum to the owner, then finishes.
 */
using UnityEngine;

public class StartSkill : SkillEffect {

	bool m_StartAction;

	public StartSkill(){
	}

	protected override void OnFrame ()
	{
		if(!m_StartAction){	//等待开始
			Hero player = Hero.GetInstance();
			if(!player.IsProtected && !player.IsDashing && !player.IsRiding()){
				m_StartAction = true;
				UseSkill();
				m_bFinish = true;
			}
		}
	}
	
	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag){
			m_Owner.OnUseSkill(m_Skill.type, m_Skill.resultNum, 0);
		}
		return flag;
	}
}
