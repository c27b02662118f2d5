/*
 * Uses the skill twice. The first use comes on the first frame the hero is not protected, dashing
 * or riding. The second comes on the first ALLREADY_DEAD action, which also turns on a magnet and
 * plays a chest effect. The skill finishes once both have happened.
 */
using UnityEngine;

public class StartAndDeadSkill : SkillEffect {
	bool m_StartAction;	//游戏开始
	bool m_DeadAction;	//角色死亡

	public StartAndDeadSkill(){
	}

	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.ALLREADY_DEAD && !m_DeadAction){
			m_DeadAction = true;
			bool f = UseSkill();
			if(f){
				Hero.GetInstance().SetMagnet(true, 300, false);
				Hero.GetInstance().PlayEffect("E_Citie_01", "E_Chest");
			}
			return f;
		}
		return false;
	}

	protected override void OnFrame ()
	{
		if(!m_StartAction){	//等待开始
			Hero player = Hero.GetInstance();
			if(!player.IsProtected && !player.IsDashing && !player.IsRiding()){
				m_StartAction = true;
				UseSkill();
			}
		}
		if(m_StartAction && m_DeadAction){
			m_bFinish = true;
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
