/*
 * A flying companion whose behaviour is chosen by skillType. Skill 7 spawns a riding pickup, skill
 * 2 arms a search for the nearest unit to dive onto and kill, and skill 9 starts a rescue ride
 * that ends at m_TargetPos.y. The flags m_bDoingHelp and m_bEated keep the modes apart: while
 * either is set, or the hero is riding, no search is armed or run. OnFrame performs the search,
 * MoveToTargetPos enters the attack state, and CheckAttackState runs a DOTween move whose
 * completion kills the target. AbordAttack then restores normal movement.
 */
using DG.Tweening;
using UnityEngine;

public class Airship : FlyCompanion
{
    private float m_CanRidingTime;
    private bool m_bFindNear;
    private BaseObject m_NearTarget;
    private Vector3 m_AttackPos;
    private bool m_bIsMove;
    private bool m_bDoingHelp;
    private bool m_bEated;
    /// <summary>
    /// This is the active dive tween. AbordAttack kills it without completing it, so a cancelled
    /// dive does not reach HurtTarget through OnComplete.
    /// </summary>
    private DG.Tweening.Tweener tweener;
    

    public override void OnUseSkill(int skillType,float resultNum = 0, int skillid = 0)
    {
        if (skillType == 7)
        {
            m_CanRidingTime = resultNum;

            Vector3 cameraPos = CameraController.GetInstance().transform.position;
            GainItemCreator creator = new GainItemCreator();
            creator.CreateGainItem("FDRidingItem", GetFirePointPosition(), GlobalFunctions.GetClipRoot(), cameraPos);
        }
        else if (skillType == 2)
        {
            // This only arms the search. OnFrame performs the lookup on each frame until a unit is
            // found.
            if (!bHeroRiding && !m_bDoingHelp && !m_bEated)
            {
                m_bFindNear = true;
                m_bIsMove = false;
            }
            
        }
        else if (skillType == 9)//骑乘拯救
        {
            m_RidingTime = resultNum;
            // Any dive in progress is cancelled first. m_bDoingHelp then routes SetRiding to the
            // plain base path with mouse control off.
            AbordAttack();
            m_bDoingHelp = true;
            ReadyStartRiding();
        }
    }

    public override bool OnEatRidingItem()
    {
        // Setting this before the base call stops new searches even if the pickup is refused.
        // OnEndRiding clears both flags.
        m_bEated = true;
        m_bDoingHelp = false;
        bool result = base.OnEatRidingItem();
        if (result)
        {
            AbordAttack();
            ChangeTimeRiding(m_CanRidingTime);

        }
        return result;
    }

    public override string GetRidingAniLabel()
    {
        return "riding_01";
    }

    public override void SetRiding(bool bo)
    {
        // During a rescue the body is not swapped. Otherwise the body resource changes, and
        // base.SetRiding waits for the load callback.
        if (m_bDoingHelp)
        {
            base.SetRiding(bo);
            bRidingDisMouse = true;
        }
        else
        {
            m_bEnMove = true;
            bRidingDisMouse = false;
            string aniName = string.Empty;
            if (bo)
            {
                Hero.GetInstance().EnableBody(false);
                aniName = "C_S_Feidie_02";
            }
            else
            {
                Hero.GetInstance().EnableBody(true);
                aniName = "C_S_Feidie_01";
            }

            m_BodyAni.SetBody(aniName, GeneralAnimationLabel(), m_BodyAni.GetIsLoop(), delegate()
            {
                base.SetRiding(bo);
                return true;
            });
        }

    }
   
    protected override void OnEndRiding()
    {
        m_bDoingHelp = false;
        m_bEated = false;

        base.OnEndRiding();
    }

    protected override bool OnHitHero()
    {
        
        if (m_RidingChecker)
        {
            m_RidingChecker.gameObject.SetActive(false);

        }
        if (m_bDoingHelp)
        {
            m_BodyAni.PlayAnimation("up", true, m_TimeScale);
        }
        return base.OnHitHero();
    }

    protected override void OnFrame()
    {
        base.OnFrame();
        if (IsRiding() && m_bDoingHelp)
        {
            // The rescue ride ends once the ship has climbed to the target height.
            if (transform.position.y >= m_TargetPos.y)
            {
                GlobalFunctions.SendNotification("END_RIDING");
                SetMoveState();

            }
        }
        else if (m_bFindNear && m_NearTarget == null && !bHeroRiding && !m_bDoingHelp && !m_bEated)
        {
            // Searches within a radius of 500. On a miss m_bFindNear stays true, so the search
            // repeats on the next frame.
            m_NearTarget = GlobalFunctions.FindNearestUnit(transform.position, 500.0f);
            if (m_NearTarget != null)
            {
                MoveToTargetPos();
                m_bFindNear = false;
            }
        }

    }

    private void MoveToTargetPos()
    {
        if (m_NearTarget != null)
        {
            // Speed scales are zeroed so normal movement does not fight the tween.
            HorSpeedScale = 0;
            VerSpeedScale = 0;
            // The aim point is 200 units above the target: a target at (300, 100) gives (300, 300,
            // 0).
            m_AttackPos = new Vector3(m_NearTarget.transform.position.x, m_NearTarget.transform.position.y + 200, 0);
            SetAttackState();
        }
    }

    private void HurtTarget()
    {
        // Skips a target that is already dead or cleared, so each dive reports a kill at most
        // once.
        if (m_NearTarget != null && !m_NearTarget.IsDead())
        {
            m_NearTarget.SetDeadState(DEAD_TYPE.COLLISTION_DEAD);
            GlobalFunctions.SendNotification("HIT_TARGET_DEAD", m_NearTarget);
            m_NearTarget = null;
        }
    }

    private void AbordAttack()
    {
        if(tweener != null)
        {
            tweener.Kill();
            tweener = null;
        }
        HorSpeedScale = 1;
        VerSpeedScale = 1;
        m_bEnMove = true;
        m_NearTarget = null;
    }

    protected override void CheckAttackState()
    {
        var attackState = m_CurrentState as AttackState;
        if (attackState != null)
        {
            switch (attackState.m_Progress)
            {
                case AttackState.AttackProgress.NONE:
                    // m_bIsMove makes the tween start only once per dive. Only a new skill 2
                    // resets it.
                    if(!m_bIsMove)
                    {
                        m_bEnMove = false;
                        tweener = transform.DOMove(m_AttackPos, 0.4f).OnComplete(delegate() { tweener = null; HurtTarget(); });
                        m_bIsMove = true;
                    }
                    // Once the attack state finishes, a later frame takes the abort branch, which
                    // kills the tween if it is still running.
                    if (attackState.IsFinish())
                    {
                        attackState.m_Progress = AttackState.AttackProgress.START_ATTACK;
                    }
                    break;

                case AttackState.AttackProgress.START_ATTACK:
                case AttackState.AttackProgress.END_ATTACK:
                case AttackState.AttackProgress.FINISH:
                    AbordAttack();
                    SetMoveState();
                    break;
            }
        }
    }
}
