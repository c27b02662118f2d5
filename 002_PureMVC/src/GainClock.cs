/*
 * FollowPendant takes only the speed and the model name from card data, ignoring the skill list.
 * GainClock builds its body from that model on the HitGround layer and hooks a child
 * PetJumpTrigger so that reaching a cliff starts a jump with jumpData. After a jump it either
 * falls with fallData or resumes moving, and after a fall it resumes moving.
 */
using UnityEngine;
using DG.Tweening;

public class FollowPendant : FollowHeroObject
{
    protected string modelName;

    public override void SetCardData(CardData cd)
    {
        MoveSpeed = cd.initMoveSpeed;
        MoveSpeed = MoveSpeed == 0 ? 1 : MoveSpeed;
        modelName = cd.model;
    }
}

public class GainClock : FollowPendant
{
    PetJumpTrigger m_JumpTrigger = null;

    protected override void InitSelf()
    {
        GlobalFunctions.SetLayer(transform, "HitGround");
        m_BodyAni = new AnimationObject(transform, "default");
        // The body is loaded from modelName, which only SetCardData sets.
        m_BodyAni.SetBody(modelName, GeneralAnimationLabel(), true, OnBodyLoadComplete);
        base.InitSelf();
    }

    protected override bool OnBodyLoadComplete()
    {
        m_JumpTrigger = GetComponentInChildren<PetJumpTrigger>();
        if (m_JumpTrigger != null)
        {
            // The trigger is looked up only after the body has loaded, since it is searched among
            // the children.
            m_JumpTrigger.SetReceiveCliff(OnReceiveCliff); // 设置接收悬崖回调

        }
        return base.OnBodyLoadComplete();
    }
    // 当到达悬崖时的回调
    bool OnReceiveCliff()
    {
        SetJumpState(jumpData, false);
        return true;
    }

    protected override void OnJumpFinish(bool bNeedFall)
    {
        if (bNeedFall)
        {
            SetFallState(fallData);
        }
        else
        {
            SetMoveState();
        }
    }

    protected override void OnFallFinish()
    {
        SetMoveState();
    }
}
