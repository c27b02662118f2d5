/*
 * Companion that the hero can ride for a set time or a set distance. SetRiding mounts it on a hero
 * bone and makes it copy the hero's motion. Each frame, OnFrame measures horizontal movement, and
 * ProcessTime or ProcessDistance sends a flash notice near the limit and an end notice at it.
 * Derived types start riding through ReadyStartRiding, which both Change methods call.
 */
using UnityEngine;

public class RidingCompanion : FollowHeroObject
{
	public float m_FlyHeight;

	[HideInInspector]
	public bool bRidingDisMouse;

	protected bool bHeroRiding;

	[HideInInspector]
	public bool bMoveToHero;

	protected float      m_RidingTime;
	private   float      m_RidingDis;
	private   float      m_CurMovePixel;
	protected float      m_PrePixelX;
	private float m_RealMoveSpeed;

	[HideInInspector]
	public int             cardId;
	public Transform       RidingFightTrigger; 
	
	private bool m_bFlashCard;

	protected override bool OnBodyLoadComplete()
	{
		RidingFightTrigger = transform.FindChild("RidingFightTrigger");
		
		if(RidingFightTrigger != null)
			RidingFightTrigger.gameObject.SetActive(false);
		
		return base.OnBodyLoadComplete();
	}

	/// <summary>
	/// The body is loaded with OnBodyLoadComplete as its callback, which finds and hides the fight
	/// trigger.
	/// </summary>
	public override void SetCardData(CardData cd)
	{
		base.SetCardData(cd);
		
		cardId = cd.id;
		
		if(m_BodyAni == null)
			m_BodyAni = new AnimationObject(transform, "default");
		
		m_BodyAni.SetBody(
			cd.model,
			GeneralAnimationLabel(),
			true,
            OnBodyLoadComplete);
		
		tag = "Companion";
		
	}

	/// <summary>
	/// Riding turns following off. Ending a ride removes the hero's bone follower and resets scale
	/// and state. The fight trigger is shown only while riding.
	/// </summary>
	public virtual void SetRiding(bool bo)
	{
		bHeroRiding = bo;
		m_bFollow = !bo;


		var hero = Hero.GetInstance();

		if(bo)
		{
			
			if(hero)
			{
				var boneFollower = hero.gameObject.AddMissingComponent<BoneFollower>();
				
				boneFollower.followBoneRotation   = false;
				boneFollower.followZPosition      = false;

				MountPoint(boneFollower, GetRidingBoneName());
			}
		}
		else
		{
			var ghostFollower = hero.GetComponent<BoneFollower>();
			
			if(ghostFollower != null)
				Destroy(ghostFollower);
		
			OnEndRiding();
		}

		if(RidingFightTrigger  != null)
			RidingFightTrigger.gameObject.SetActive(bo);	
	}

	protected virtual void PlayUICard()
	{
		GlobalFunctions.SendNotification("SHOW_OR_HIDE_RIDING_CARD", cardId);
	}
	
	protected virtual void OnEndRiding()
	{
		transform.localScale = Vector3.one;
		
		SetMoveState();
	}
	
	protected virtual string GetRidingBoneName()
	{
		return "E_Riding";
	}

	public void ChangeDistanceRiding(float dis)
	{
		m_RidingDis      = dis;

		ReadyStartRiding();
		
		PlayUICard();
	}
	
	public void ChangeTimeRiding(float time)
	{
		// 奔跑的时候 切换到冲刺 不记录冲刺时间 不然会卡住
		var hero = Hero.GetInstance();
		
		if(hero.IsDashing)
			return;
		
		// The hero's extra riding time is added to every timed ride.
		m_RidingTime     = time + hero.ExtraRidingTime;

		ReadyStartRiding();

		PlayUICard();
	}

	public virtual void ReadyStartRiding()
	{
	}

	public override void StartRelive()
	{
		bHeroRiding  = false;
		bMoveToHero  = false;
		
		base.StartRelive();
	}

	public virtual string GetRidingAniLabel()
	{
		return "riding_03";
	}
	
	/// <summary>
	/// While ridden, it copies the hero's current motion and layer before the base motion step
	/// runs.
	/// </summary>
	protected override void ExcuteMotion()
	{
		if(bHeroRiding)
		{
			m_MoveMotion = Hero.GetInstance().GetCurMotion();
			
			if(RidingFightTrigger != null)
				RidingFightTrigger.gameObject.layer = Hero.GetInstance().gameObject.layer;
		}
		
		base.ExcuteMotion();
	}

	protected override void OnFrame()
	{
		base.OnFrame();

		if(bHeroRiding)
		{
			
			float    movePixel = 0f;
			m_RealMoveSpeed = 0f;
			
			// A previous x of exactly zero is treated as no sample, so no movement or speed is
			// measured that frame.
			if(m_PrePixelX != 0f)
			{
				movePixel  = transform.position.x - m_PrePixelX;
				
				if(movePixel != 0f)
				{
					float deltaTime = Time.deltaTime;
					
					if(deltaTime != 0f)
					{
						m_RealMoveSpeed = movePixel / deltaTime;
					}
				}
			}


			if(m_RidingTime != 0f)
			{
				ProcessTime();
			}

			if(m_RidingDis != 0f)
			{
				ProcessDistance(movePixel);
			}
		}

		// Stored after both checks, so the next frame measures from here.
		m_PrePixelX = transform.position.x;
	}
	
	private void ProcessDistance(float movePixel)
	{
		if(m_PrePixelX != 0f)
		{
			m_CurMovePixel += movePixel;
			
			int convertPixel = GlobalTools.ConvertPixelToMetre(m_CurMovePixel);
					
			// Example: a 100 m ride flashes once 90 m are covered, then ends at 100 m and resets
			// the count.
			if(m_RidingDis - convertPixel <= 10f && !m_bFlashCard)
			{
				GlobalFunctions.SendNotification("FLASH_RIDING_CARD");
				m_bFlashCard = true;
			}
			
			if(convertPixel >= m_RidingDis)
			{
				m_bFlashCard = false;
				m_CurMovePixel = 0f;
				GlobalFunctions.SendNotification("END_RIDING");
			}
		}
		
		m_PrePixelX = transform.position.x;
	}

	/// <summary>
	/// Never lower than MoveSpeed, so a stalled frame still reports normal speed.
	/// </summary>
	public float GetRealMoveSpeed()
	{
		return m_RealMoveSpeed < MoveSpeed ? MoveSpeed : m_RealMoveSpeed;
	}
	
	/// <summary>
	/// Counts down each frame; at 2 s left it flashes once, and at zero or below it sends the end
	/// notice each time it runs.
	/// </summary>
	private void ProcessTime()
	{
		m_RidingTime -= Time.deltaTime;

		if(m_RidingTime <= 2f && !m_bFlashCard)
		{
			GlobalFunctions.SendNotification("FLASH_RIDING_CARD");
			m_bFlashCard = true;
		}
		
		if(m_RidingTime <= 0f)
		{
			GlobalFunctions.SendNotification("END_RIDING");
			m_bFlashCard = false;
		}
	}

	/// <summary>
	/// A riding item is refused while the hero is already riding.
	/// </summary>
	public virtual bool OnEatRidingItem()
	{
		if(bHeroRiding)
			return false;

		return true;
	}

	public virtual void Fire(bool bFire)
	{
	}

	public override bool IsRiding()
	{
		return bHeroRiding;
	}

	public void DoJump()
	{
		SetJumpState(jumpData, false);
	}
}
