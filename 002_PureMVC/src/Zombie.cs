/*
 * Running companion that kills enemies it touches and can enter a rage through a skill. When not
 * raging, it kills only outside the rising phase of a jump and when it is not far behind the
 * target. It slows while attacking and stays slow until it is far enough from the target. In rage
 * it kills every enemy it touches and plays the skill clip.
 */
using UnityEngine;

public class Zombie : RunningCompanion
{
	private AttackCheckTrigger m_AttackCheck;

	private bool               m_bRage;
	private Animator           m_HuoYanAni;

	/// <summary>
	/// Set when an attack starts; cleared in CheckMoveState once the distance reaches -380 or
	/// below.
	/// </summary>
	private bool beAttack;

	protected override void InitSelf()
	{
		base.InitSelf();
		
		m_AttackCheck = GetComponentInChildren<AttackCheckTrigger>();

		if(m_AttackCheck)
		{
			m_AttackCheck.SetAttackAction(OnHitEnemy);
		}
	}

	protected override bool OnBodyLoadComplete()
	{
		PlayEffect("E_Jiangshihuoyan_01", "E_Chest");
		return base.OnBodyLoadComplete();
	}

	public void PlayEffectNum(int num)
	{
		// The flame animator is found once and cached.
		if(m_HuoYanAni == null)
		{
			m_HuoYanAni = transform.FindChild("E_Jiangshihuoyan_01").GetComponent<Animator>();
		}

		m_HuoYanAni.Play("huoyan_" + num);
	}

	public override void OnUseSkill(int skillType, float resultNum = 0,int skillid = 0)
	{
		// Skill type 6 turns rage on for any nonzero result and off for zero, changing speed and
		// size; skill type 1 sends a shield item instead.
		if(skillType == 6)
		{
			m_bRage = resultNum == 0f ? false : true;
			
			if(m_bRage)
			{
				HorSpeedScale = 1.5f;
				ChangeScale(1.8f, 0f);
				m_HuoYanAni.Play("huoyan_skill");
			}
			else
			{
				HorSpeedScale = 1f;
				ChangeScale(1f, 0f);
				m_HuoYanAni.Play("huoyan_0");
			}

			SetMoveState();
		}else if(skillType == 1){
			Vector3 preLocalPos = CameraController.GetInstance().transform.position;
			preLocalPos.Set(preLocalPos.x + GlobalVariables.screenWidth * 0.9f, 0f, 0f);
			
			GainItemCreator creator = new GainItemCreator();
			creator.CreateGainItem("ShieldItem", GetFirePointPosition(), GlobalFunctions.GetClipRoot(), preLocalPos);
		}
	}

	protected override void ApplyAnimation()
	{
		if(m_BodyAni != null && m_CurrentState != null)
		{
			if(m_bRage)
			{
				m_BodyAni.PlayAnimation("skill", true, m_TimeScale);
			}
			else
			{
				// Outside rage, the label and looping come from the current state.
				m_BodyAni.PlayAnimation(GeneralAnimationLabel(), m_CurrentState.IsLoop(), m_TimeScale);
			}
		}
	}
	
	protected override bool OnReceiveCliff()
	{
		// The speed scale is restored at a cliff only when no attack slowdown is active.
		if(beAttack == false)
			HorSpeedScale = 1f;
		return base.OnReceiveCliff();
	}
	
	private void OnHitEnemy(BaseObject enemy)
	{
		if(!m_bRage)
		{
			float distance = GetDistanceFromTarget();
			
			// Kills happen in any state except the rising phase of a jump.
			if(m_CurrentState.ID != (int)StateType.JUMP || (m_CurrentState.ID == (int)StateType.JUMP && (m_CurrentState as JumpState).m_Progress != JumpState.JumpProgress.JUMP_UP) )
			{
				// A new attack is not started when the target distance is below -180.
				if(m_CurrentState.ID != (int)StateType.ATTACK && distance < -180f)
				{
					return;
				}
				
				if(m_CurrentState.ID != (int)StateType.ATTACK)
					SetAttackState();
				enemy.SetDeadState(DEAD_TYPE.COLLISTION_DEAD, false);
				GlobalFunctions.SendNotification("HIT_TARGET_DEAD", enemy);
				TriggerSkill(SKILL_ACTION.ZOMBIE_KILL_ENEMY);
			}
		}
		else
		{
			enemy.SetDeadState(DEAD_TYPE.COLLISTION_DEAD, false);
			GlobalFunctions.SendNotification("HIT_TARGET_DEAD", enemy);
		}
	}
	
	public override bool SetAttackState()
	{
		beAttack = true;

		return base.SetAttackState();
	}

	protected override void CheckAttackState()
	{
		// Gravity and full move speed are set every frame of the attack; on entry, HorSpeedScale
		// is set to 0.5.
		m_VerticalSpeed   = Gravicity;
		m_HorizontalSpeed = MoveSpeed;
		
		var attackState = m_CurrentState as AttackState;			
		
		if(attackState != null)
		{
			switch(attackState.m_Progress)
			{
			case AttackState.AttackProgress.NONE:
                    HorSpeedScale = 0.5f;
					attackState.m_Progress = AttackState.AttackProgress.START_ATTACK;
				break;
			case AttackState.AttackProgress.START_ATTACK:

					if(attackState.IsFinish())
						attackState.m_Progress = AttackState.AttackProgress.FINISH;
					
				break;
			case AttackState.AttackProgress.FINISH:
				SetMoveState();
				break;
			}
		}
	}

	protected override void CheckMoveState()
	{
		if(beAttack && !m_bRage)
		{
			float distance = GetDistanceFromTarget();
			
			// Example: a distance of -200 keeps the scale at 0.5; at -400 it returns to 1 and the
			// slowdown ends.
			if(distance > -380f)
			{
				HorSpeedScale = 0.5f;
			}
			else
			{
				HorSpeedScale = 1f;
				beAttack = false;
			}			
		}

		base.CheckMoveState();
	}
}
