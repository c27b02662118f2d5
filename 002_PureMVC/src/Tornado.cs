/*
 * Pendant that, on its skill, moves forward on the "OnlyEnemy" layer for the given time, then
 * pulls back on "Nothing". OnUseSkill stores the duration and speed and enters the attack state;
 * CheckAttackState then steps the progress each frame by accumulated time.
 */
using UnityEngine;

public class Tornado : FollowPendant
{
	private float m_SkillDuration;
	private float m_PassTime;
	private float m_AttackMoveSpeed;
	
	public float AttackSpeedScale;
	
	protected override void InitSelf()
	{
		tag = "Tornado";
		gameObject.layer = LayerMask.NameToLayer("Nothing");
		
		m_BodyAni = new AnimationObject(transform, "default");
		m_BodyAni.SetBody(modelName, GeneralAnimationLabel(), true, OnBodyLoadComplete);
		
		
		base.InitSelf();
	}
	
	public override void OnUseSkill(int skillType, float resultNum = 0,int skillid = 0)
	{
		m_SkillDuration = resultNum;
		// The speed is the hero's move speed times AttackSpeedScale, fixed when the skill starts.
		m_AttackMoveSpeed = Hero.GetInstance().MoveSpeed * AttackSpeedScale;

		SetAttackState();
		SoundManager.GetInstance().PlaySound(SoundType.SKILL_WIND_1, true);
	}

	protected override void ApplyAnimation()
	{
		// Forces looping so the attack animation plays for the whole skill.
		if(m_CurrentState.ID == (int)StateType.ATTACK)
			(m_CurrentState as AttackState).Loop = true;

		base.ApplyAnimation();
	}

	protected override void CheckAttackState()
	{
		var attackState = m_CurrentState as AttackState;

		if(attackState != null)
		{
			m_PassTime += Time.deltaTime;
			
			switch(attackState.m_Progress)
			{
			case AttackState.AttackProgress.NONE:
                {
                    gameObject.layer = LayerMask.NameToLayer("OnlyEnemy");
                    attackState.m_Progress = AttackState.AttackProgress.START_ATTACK;

                }
				break;
			case AttackState.AttackProgress.START_ATTACK:
				m_HorizontalSpeed = m_AttackMoveSpeed;

				// Example: a resultNum of 5 moves forward until 5 s, moves back at 1.5 times the
				// speed until past 5.3 s, then finishes.
				if(m_PassTime >= m_SkillDuration)
				{
					attackState.m_Progress = AttackState.AttackProgress.END_ATTACK;

					SoundManager.GetInstance().StopLoopSound();
				}
				break;
			case AttackState.AttackProgress.END_ATTACK:
                gameObject.layer = LayerMask.NameToLayer("Nothing");
				m_HorizontalSpeed = -m_AttackMoveSpeed * 1.5f;

				if(m_PassTime - m_SkillDuration > 0.3f)
				{
					attackState.m_Progress = AttackState.AttackProgress.FINISH;
				}
				break;
			case AttackState.AttackProgress.FINISH:
				// Time is cleared here so the next skill counts from zero.
				m_PassTime = 0f;				
				SetMoveState();
				break;
			}
		}
	}
}
