/*
 * Enemy that appears in stages. It starts INITIAL and shows "Initial". On entering view, it
 * switches to APPEAR after 0.5 s and to STAND 0.5 s later, reapplying its animation each time.
 * Coming out of the cache resets it to INITIAL. The first tread sends HERO_TREAD_ENEMY and stops
 * collisions being passed to the base class.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class Puffer : Enemy
{
   PufferState m_State; // 河豚状态

	private bool m_bTread;

   protected override void InitSelf()
   {
	   defaultRes = "C_Monster_Hetun_01";
	   m_BodyAni = new AnimationObject(transform, "default");
	   m_BodyAni.SetBody(defaultRes,"Initial", true, new Func<bool>(OnBodyLoadComplete));
	   gameObject.layer = LayerMask.NameToLayer("Enemy");
	   m_bTread = false;
	   base.InitSelf();
   }

    #region 应用状态位置
    /// <summary>
    /// Dead uses the base label; otherwise the gold form always shows "stand". If not gold, the
    /// label follows the stage, and STAND defers to the base label. With no current state, the
    /// label is "stand" for gold and "Initial" otherwise.
    /// </summary>
    protected override string GeneralAnimationLabel()
   {
       if (m_CurrentState != null)
       {
           if (m_CurrentState.ID == State.STATE_DEAD)
           {
               return base.GeneralAnimationLabel();
           }
           else
           {
                if(beGold)
                {
                    return "stand";
                }
               switch (m_State)
               {
                   case PufferState.INITIAL:
                       return "Initial";
                   case PufferState.APPEAR:
                       return "appear";
                   case PufferState.STAND:
                       return base.GeneralAnimationLabel();
               }
           }

       }
       if(beGold)
       {
            return "stand";  
       }
       return "Initial";
   }
    #endregion
   public override bool SetDeadState(DEAD_TYPE deadType, bool bLoop = false)
   {
       // The break sound plays on every dead-state request.
       SoundManager.GetInstance().PlaySound(SoundType.R_MONSTER_BREAK);
	   return base.SetDeadState(deadType, bLoop);
   }

	protected override void OnEnterToView()
	{
		base.OnEnterToView();
		//0.5秒后状态改变
		
	    DelayDoAction(() =>
	    {
	        // Each stage change reapplies the animation, because the label depends on m_State.
	        m_State = PufferState.APPEAR;
	        ApplyAnimation();
	        //0.5秒后状态改变
	        DelayDoAction(() =>
	        {
	            m_State = PufferState.STAND;
	            ApplyAnimation();
	        }, 0.5f);
	    }, 0.5f);
	}

	protected override void ExitFromCache()
	{
        base.ExitFromCache();
        // Resetting here makes a reused puffer replay the full appear sequence.
        m_State = PufferState.INITIAL;
	}

	public override void OnHeroTread()
	{
		if (!m_bTread)
		{
			m_bTread = true;
			GlobalFunctions.SendNotification("HERO_TREAD_ENEMY", this);
		}
	}

	protected override void OnEnemyCollisionHero()
	{
		if (!m_bTread)
		{
			base.OnEnemyCollisionHero();
		}
	}

    public enum PufferState
    {
        INITIAL,    //初始状态
        APPEAR,     //河豚出现状态
        STAND       //站立状态
    }
}
