/*
 * Ground-running companion that jumps at cliffs reported by a child trigger and changes its
 * collision layer by phase. A rising jump uses one layer, while falling and running use
 * "HitGround". A finished jump leads either to a fall or to running.
 */
using UnityEngine;
using System;

public class RunningCompanion : RidingCompanion
{
	private	PetJumpTrigger m_JumpTrigger;
	
	public override void SetCardData(CardData cd)
	{
		base.SetCardData(cd);

		if(m_BodyAni == null)
			m_BodyAni = new AnimationObject(transform, "default");

		gameObject.layer = LayerMask.NameToLayer("HitGround");

		m_BodyAni.SetBody(
			cd.model,
			GeneralAnimationLabel(),
			true,
			OnBodyLoadComplete);
	}
	
	protected override bool OnBodyLoadComplete()
	{
		m_JumpTrigger = GetComponentInChildren<PetJumpTrigger>();

		if(m_JumpTrigger != null)
			m_JumpTrigger.SetReceiveCliff(OnReceiveCliff);
		
		return base.OnBodyLoadComplete();
	}

	/// <summary>
	/// While ridden, a cliff is ignored, yet the call still reports true.
	/// </summary>
	protected virtual bool OnReceiveCliff()
	{
		if(!bHeroRiding)
			SetJumpState(jumpData, false);

		return true;
	}
	
	protected override void CheckJumpState()
	{
		base.CheckJumpState();
		
		var jumpState = m_CurrentState as JumpState;
		
		if(jumpState != null)
		{
			// 只有跳跃的时候才碰撞其他层
			gameObject.layer = jumpState.m_Progress == JumpState.JumpProgress.JUMP_UP ?
				LayerMask.NameToLayer("CompaignJump") :
					LayerMask.NameToLayer("HitGround");
		}
	}
	
	protected override void OnJumpFinish(bool bNeedFall)
	{
		if(bNeedFall)
		{
			SetFallState(fallData);
		}
		else
		{
			SetMoveState();
		}
	}

	/// <summary>
	/// The layer is reset first, so a fall that starts mid-jump no longer uses the jump layer.
	/// </summary>
	public override bool SetFallState(FallData fallData)
	{
		gameObject.layer = LayerMask.NameToLayer("HitGround");
		return base.SetFallState(fallData);
	}
	
	protected override void OnFallFinish()
	{
		SetMoveState();
	}

	/// <summary>
	/// Places the companion 20 units above the hero and resets the last x, so ride distance is
	/// measured from there, then mounts it.
	/// </summary>
	public override void ReadyStartRiding()
	{
        Vector3 pos = Hero.GetInstance().transform.position;
        pos.Set(pos.x, pos.y+20f, pos.z);

        transform.position = pos;
		m_PrePixelX        = transform.position.x;
		bMoveToHero        = false;
		
		SetRiding(true);
		GlobalFunctions.SendNotification("START_RIDING", this);
	}
}
