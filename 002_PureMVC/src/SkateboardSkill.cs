/*
 * Counts fireball pickups, and on every third one spawns a collectible item on the next frame. The
 * item flies from the owner's fire point toward a point 0.9 screen widths right of the camera.
 * Collecting it puts the hero into a dash over resultNum (rounded up) distance, and the start of a
 * second jump fires three bullets.
 */
using UnityEngine;

public class SkateboardSkill : SkillEffect {
	float m_KillNum;
	float m_TargetNum;	//杀死障碍物达成的目标数
	bool m_bCanCreateItem;	//制造道具
	float m_FlyDis;	//飞行距离

	public SkateboardSkill(){
	}

	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill( owner, skill);
		m_TargetNum = 3;
		m_FlyDis = Mathf.CeilToInt(skill.resultNum);
	}

	protected override void OnFrame ()
	{
		if(m_bCanCreateItem){
			CreateSkatebordItem();
		}
	}

	void CreateSkatebordItem(){
		Hero player = Hero.GetInstance();
		if(player == null || player.IsDead()){
			return;
		}
		//制造出滑板
		BaseLevelProxy mLevelProxy = LevelCommand.m_Proxy;
		bool isRewardScene = mLevelProxy.IsRewardScene;
		// No item is made in reward scenes or while the hero is missing or dead. The pending flag
		// stays set, so creation is retried each frame.
		if(isRewardScene)
			return ;
		Vector3 tragetPos = CameraController.GetInstance().transform.position;
		tragetPos.Set(tragetPos.x + GlobalVariables.screenWidth * 0.9f, 0, 0);
		GainItemCreator itemCreator = new GainItemCreator();
		Vector3 playerPos = m_Owner.GetFirePointPosition();
		itemCreator.CreateGainItem(m_Skill.hitEffect, playerPos, GlobalFunctions.GetClipRoot(), tragetPos);
		m_bCanCreateItem = false;
		Debug.Log("创建飞行道具");
	}

	public override bool DoAction (SKILL_ACTION action)
	{
		switch(action){
		case SKILL_ACTION.SKATEBOARD_FIREBALL:	//玩家采集吃了火球
			// While an item is pending, further fireballs are not counted.
			if(m_bCanCreateItem){	//还没收到飞行道具
				return false;
			}else{
				// The counter resets on reaching 3, so pickups 3, 6 and 9 each arm one item.
				m_KillNum ++;
				if(m_KillNum >= m_TargetNum){
					m_bCanCreateItem = true;
					m_KillNum = 0;
				}
			}
			break;
		case SKILL_ACTION.EAT_SKATEBOARD_ITEM:	//吃到滑板道具，插入滑板使用
			Debug.Log("吃到滑板道具");
			Hero.GetInstance().ChangeToDashState(true, m_FlyDis, true, DashState.DashType.Normal);
			break;
		case SKILL_ACTION.SECOND_JUMP_BEGIN:	//滑板第一次跳跃，发射子弹
			ShootBullet(3, string.Empty, string.Empty);
			break;
		}
		return false;
	}
}
