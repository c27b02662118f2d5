/*
 * Base behaviour for animated scene actors. It holds the body animation, the current State, and
 * flags for freezing, gold, magnet and invincibility, and it attaches effects and parts to
 * skeleton bones. Each Set*State method checks the current state's ID, builds a new state, lets it
 * Apply to the body, and hands it to ApplyState, which disposes the old state and replays the
 * label the new state gives. Update does nothing until OnBodyLoadComplete, the callback passed to
 * every SetBody call here, has computed the collision bounds and marked the object ready. After
 * that it follows Time.timeScale and calls OnFrame, which subclasses extend through the virtual
 * Check* and On* hooks.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class BaseObject : SceneObject
{
    public int dead_Score;          //死亡得分
    /// <summary>
    /// Body animation wrapper, created by subclasses in InitSelf. Many members here dereference it
    /// without a null check, so it must exist before they run.
    /// </summary>
    protected AnimationObject m_BodyAni = null;
    /// <summary>
    /// Body resource that StartRelive reloads, which undoes any body swapped in by ChangeBody.
    /// </summary>
    public string defaultRes = string.Empty;
    /// <summary>
    /// ChangeBody sets this (true by default) and StartRelive clears it. Subclasses read it to skip
    /// debris and hit handling.
    /// </summary>
    protected bool beGold = false;          //变成金币状态(被吸铁石变金币)

    protected State m_CurrentState = null;   //当前状态
    /// <summary>
    /// Stays false until OnBodyLoadComplete runs, and Update skips all per-frame work until then.
    /// Nothing in this class clears it again.
    /// </summary>
    private bool m_bIsReady = false;
    /// <summary>
    /// Filled by OnBodyLoadComplete from the colliders under this transform. The frozen effect
    /// sizes itself from these bounds.
    /// </summary>
    protected Bounds m_CollisionBounds;      //碰撞范围
    [HideInInspector]
    public float m_ShootTime = 0;           //发射子弹的时间
    /// <summary>
    /// Last Time.timeScale the animation was played with. Update compares against it to replay the
    /// animation when the game speed changes.
    /// </summary>
    protected float m_TimeScale = 1;        //动画的速度


    //冻住了
    private bool m_bFrozen = false;
    public bool IsFroZen
    {
        set
        {
            if(value)
            {
                // The ice effect is scaled by the bounds size divided by 130 and 80, so bounds of
                // 260 x 160 give scale (2, 2, 1). Before OnBodyLoadComplete has run, the bounds
                // are the default zero size, which gives scale zero.
                Vector3 tempsSize = m_CollisionBounds.size;
                Vector3 scaleValue = Vector3.one;
                scaleValue.x = tempsSize.x / 130f;
                scaleValue.y = tempsSize.y / 80f;
                PlayEffect("E_Bingkuai_02", scaleValue);
            }
            else
            {
                // Destroys the ice child if present. The flag is stored after either branch, so
                // setting true again rescales the existing effect instead of adding another.
                RemoveEffect("E_Bingkuai_02");
            }

            m_bFrozen = value;
        }
        get { return m_bFrozen; }
    }



    //--------------------------技能----------------------------
    protected SkillController m_SkillController = null;//玩家使用技能的控制器
    private bool m_bInvincible = false;                //无敌状态
    public bool IsInvincible { get { return m_bInvincible; } }

    protected float m_GlideTime = 0;                   //滑翔时间
    protected float m_GlideDuration = 0;               //滑翔时间

    protected bool m_bReadyGlide = false;               //是否满足了滑翔条件
    /// <summary>
    /// 添加技能效果
    /// </summary>
    public void AddSkillEffect(int skillId)
    {
        // Id 0 means no skill and returns before any component is added.
        if (0 == skillId)
        {
            return;
        }
        if (null == m_SkillController)
        {
            // The controller component is added on the first real skill only, so TriggerSkill
            // returns false until then.
            m_SkillController = gameObject.AddComponent<SkillController>();
        }
        SkillProxy skillProxy = GlobalFunctions.GetProxy<SkillProxy>();
        SkillData skilldata = skillProxy.GetSkillData(skillId); ;
        // An id with no SkillData is dropped silently, even though the controller has already been
        // created.
        if (null != skilldata)
        {
            m_SkillController.AddSkillEffect(skilldata);
        }
    }

    //---------------吸铁石技能-----------------------
    private bool m_bMagnet = false;
    public bool IsMagnet { get { return m_bMagnet; } }
    protected float m_fMagnetRegion = 0; //吸铁区域
    /// <summary>
    /// 设置吸附效果
    /// </summary>
    /// <param name="bMagnet">ture表示吸铁，false表示停止吸铁</param>
    public void SetMagnet(bool bMagnet, float region = 0, bool isForever = false)
    {
        // Every call overwrites all three values, so SetMagnet(false) also resets the region to 0
        // and the forever flag to false through the defaults.
        m_bMagnet = bMagnet;
        m_fMagnetRegion = region;
        IsMagnetForever = isForever;
    }

    public bool IsMagnetForever { get; private set; }

    public bool isGold { get { return beGold; } }

    protected virtual void InitSelf()
    {

    }

    protected virtual string GeneralAnimationLabel()
    {
        // With no state yet the label falls back to "run"; Building overrides this fallback with
        // "stand".
        return m_CurrentState != null ? m_CurrentState.GetLabel() : "run";
    }

    public void ChangeBody(string bodyName, bool _beGold = true)
    {
        beGold = _beGold;

        // Each active BoneFollower object in the hierarchy, such as effects and parts mounted by
        // PlayEffect or AddPart, is destroyed before the new body loads. Only a follower whose
        // object name equals this object's name is kept.
        BoneFollower[] boneFollowers = GetComponentsInChildren<BoneFollower>();
        for(int i=0; i<boneFollowers.Length; ++i)
        {
            if(boneFollowers[i].gameObject.name != name)
            {
                Destroy(boneFollowers[i].gameObject);
            }
        }

        // The new body starts in looping "stand", and OnBodyLoadComplete then recomputes the
        // collision bounds for it.
        m_BodyAni.SetBody(bodyName, "stand", true, OnBodyLoadComplete);
    }


    public AnimationObject BodyAni { get { return m_BodyAni; } }

    protected virtual bool OnBodyLoadComplete()
    {
        // Runs as the SetBody callback, and Enemy also calls it directly. Bounds are recomputed
        // for each loaded body before the ready flag lets Update run.
        m_CollisionBounds = GlobalFunctions.CalculateColliderBounds(transform);

        m_bIsReady = true;


        return true;
    }

    /// <summary>
    /// 设置站立状态
    /// </summary>
    public bool SetStandState()
    {
        // Refused while already standing, moving or dead. Any other state, or no state at all, is
        // replaced by a new StandState, and the return value tells whether the switch happened.
        if (null != m_CurrentState)
        {
            switch ((BaseObjectStateConfig)m_CurrentState.ID)
            {
                case BaseObjectStateConfig.STAND_STATE:
                    return false;
                case BaseObjectStateConfig.MOVE_STATE:
                case BaseObjectStateConfig.DEAD_STATE:
                    return false;
            }
        }

        // Apply runs on the new state before ApplyState disposes the old one, so the old state's
        // Dispose comes after the new state has been applied to the body.
        StandState stateStand = new StandState();
        stateStand.Apply(m_BodyAni);
        ApplyState(stateStand);

        return true;
    }

    /// <summary>
    /// 设置死亡状态
    /// </summary>
    public virtual bool SetDeadState(DEAD_TYPE deadType, bool bLoop = false)
    {
        // Only an existing dead state blocks this. The listed live states and any unlisted ID,
        // such as attack or ejection, fall out of the switch and continue.
        if (null != m_CurrentState)
        {
            switch ((BaseObjectStateConfig)m_CurrentState.ID)
            {
                case BaseObjectStateConfig.STAND_STATE:
                case BaseObjectStateConfig.MOVE_STATE:
                case BaseObjectStateConfig.DASH_STATE:
                case BaseObjectStateConfig.RIDING_STATE:
                    break;
                case BaseObjectStateConfig.DEAD_STATE:
                    return false;
            }
        }

        DeadState deadState = new DeadState(deadType, bLoop);
        deadState.Apply(m_BodyAni);
        ApplyState(deadState);

        // Clearing the frozen flag here removes the ice effect from the dead object.
        IsFroZen = false;
        return true;
    }

    /// <summary>
    /// 设置弹射状态
    /// </summary>
    public virtual bool SetEjectionState(EjectionData ejctionData, EjectionState.EjectionType ejectionType)
    {
        // Blocked only by death or an ejection already running, so an ejection can interrupt an
        // attack.
        if (null != m_CurrentState)
        {
            switch ((BaseObjectStateConfig)m_CurrentState.ID)
            {
                case BaseObjectStateConfig.STAND_STATE:
                case BaseObjectStateConfig.MOVE_STATE:
                case BaseObjectStateConfig.DASH_STATE:
                case BaseObjectStateConfig.RIDING_STATE:
                    break;
                case BaseObjectStateConfig.DEAD_STATE:
                case BaseObjectStateConfig.EJECTION_STATE:
                    return false;
            }
        }

        EjectionState stateBoost = new EjectionState(ejctionData, ejectionType);
        stateBoost.Apply(m_BodyAni);
        ApplyState(stateBoost);

        return true;
    }

    /// <summary>
    /// 设置攻击状态
    /// </summary>
    public virtual bool SetAttackState()
    {
        // Blocked only by death or an attack already running, so a repeated call does not restart
        // the attack.
        if (null != m_CurrentState)
        {
            switch ((BaseObjectStateConfig)m_CurrentState.ID)
            {
                case BaseObjectStateConfig.STAND_STATE:
                case BaseObjectStateConfig.MOVE_STATE:
                case BaseObjectStateConfig.DASH_STATE:
                case BaseObjectStateConfig.RIDING_STATE:
                    break;
                case BaseObjectStateConfig.DEAD_STATE:
                case BaseObjectStateConfig.ATTACK_STATE:
                    return false;
            }
        }

        AttackState attackState = new AttackState();
        attackState.Apply(m_BodyAni);
        ApplyState(attackState);

        return true;
    }

    public virtual void StartRelive()
    {
        // Revival drops the gold form and reloads defaultRes, playing the current state's label on
        // the restored body.
        beGold = false;
        if (m_BodyAni != null)
        {
            m_BodyAni.SetBody(defaultRes, GeneralAnimationLabel(), true, OnBodyLoadComplete);
        }
        // Unlike SetStandState, this forces stand even from move or dead. If there is no state at
        // all, nothing is applied.
        if (m_CurrentState != null && (BaseObjectStateConfig)m_CurrentState.ID != BaseObjectStateConfig.STAND_STATE)
        {
            StandState stateStand = new StandState();
            stateStand.Apply(m_BodyAni);
            ApplyState(stateStand);
        }
    }
    /// <summary>
    /// 应用状态
    /// </summary>
    protected virtual bool ApplyState(State state)
    {
        // A null state is rejected and the current state is kept.
        if (null == state)
        {
            return false;
        }

        //之前的状态销毁
        if (m_CurrentState != null)
        {
            m_CurrentState.Dispose();
        }

        //切换成新的状态
        m_CurrentState = state;

        //应用状态
        ApplyAnimation();

        return true;
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    protected virtual void ApplyAnimation()
    {
		// The label comes from the current state and the loop flag from State.IsLoop inside
		// PlayAnimation; m_TimeScale carries the last game speed seen.
		PlayAnimation(GeneralAnimationLabel(), m_TimeScale);
    }

    /// <summary>
    /// 对象已经被摧毁了
    /// </summary>
    void OnDestroy()
    {
        StopAllCoroutines();
        OnObjectDestory();
    }

    void Update()
    {
        // Nothing ticks until the body has loaded once.
        if (m_bIsReady)
        {
            // When the game time scale changes, for example from 1 to 0.5, the current label is
            // replayed at the new speed once per change rather than every frame.
            if (m_TimeScale != Time.timeScale)
            {
                m_TimeScale = Time.timeScale;
                ApplyAnimation();
            }

            OnFrame();
        }
    }

    /// <summary>
    /// 对象已经被摧毁了
    /// </summary>
    protected virtual void OnObjectDestory()
    {

    }

    protected virtual void OnFrame()
    {
        //播放对象已经死亡
        if (null != m_CurrentState)
        {
            // Only stand and dead are dispatched here. CheckDashState, CheckRidingState,
            // CheckAttackState and CheckEjectionState are not called from this method.
            switch ((BaseObjectStateConfig)m_CurrentState.ID)
            {
                case BaseObjectStateConfig.STAND_STATE:
                    {
                        CheckStandState();
                    }
                    break;
                case BaseObjectStateConfig.DEAD_STATE:
                    {
                        CheckDeadState();
                    }
                    return;
            }
        }

    }

    protected virtual void CheckStandState()
    {

    }


    protected virtual void CheckDeadState()
    {

    }

    protected virtual void CheckDashState()
    {

    }

    protected virtual void CheckRidingState()
    {

    }

	
    protected virtual void CheckAttackState()
    {
    }

    protected virtual void CheckEjectionState()
    {
    }

    /// <summary>
    /// 是否已经死亡
    /// </summary>
    public virtual bool IsDead()
    {
        // An object with no state counts as alive.
        if(null == m_CurrentState)
            return false;
        return ((BaseObjectStateConfig)m_CurrentState.ID == BaseObjectStateConfig.DEAD_STATE);
    }

    /// <summary>
    /// 攻击点
    /// </summary>
    public Vector3 GetFirePointPosition()
    {
        // The fire and hit points are computed by the body animation from the current world
        // position, so both need m_BodyAni to be set.
        return m_BodyAni.GetFirePosition(transform.position);
    }

    /// <summary>
    /// 被击中点
    /// </summary>
    public Vector3 GetHitPointPosition()
    {
        return m_BodyAni.GetHitPosition(transform.position);
    }

    public virtual void PlayAttackAnimation()
    {
        // The animation in use and its loop flag are captured before "attack" replaces them on
        // track 0.
        string currentAniName = m_BodyAni.GetCurrentAniName();
        bool bloop = m_BodyAni.GetIsLoop();
        m_BodyAni.m_Animation.state.SetAnimation(0, "attack", false);
        // The earlier animation is queued after the one-shot attack so it resumes, so a looping
        // "run" returns once "attack" ends. An empty name, or an attack already playing, queues
        // nothing.
        if ("attack".Equals(currentAniName) == false && string.Empty.Equals(currentAniName) == false)
        {
            m_BodyAni.m_Animation.state.AddAnimation(0, currentAniName, bloop, 0);
        }
    }

    protected virtual void PlayAnimation(string aniName, float timescale)
    {
        // Does nothing without a body or a state.
        if (m_BodyAni != null && m_CurrentState != null)
        {
            m_BodyAni.PlayAnimation(aniName, m_CurrentState.IsLoop(), timescale);
        }
    }

    /// <summary>
    /// 是否允许使用技能
    /// </summary>
    public bool IsAllowUseSkill()
    {
        // Skills are refused with no state, while standing, or when dead; every other state allows
        // them.
        if (null == m_CurrentState)
        {
            return false;
        }
        if ((BaseObjectStateConfig)m_CurrentState.ID == BaseObjectStateConfig.STAND_STATE)
        {
            return false;
        }
        if (IsDead())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 触发技能
    /// </summary>
    public virtual bool TriggerSkill(SKILL_ACTION action)
    {
        // Without a controller, meaning no skill was ever added through AddSkillEffect, nothing
        // triggers.
        if (null == m_SkillController)
        {
            return false;
        }

        return m_SkillController.TriggerSkill(action);

    }

    /// <summary>
    /// 特效绑定到骨骼动画上边在发射时播放
    /// </summary>
    /// <param name="effectName"></param>
    public virtual void PlayFireEffect(string effectName)
    {
        // An empty name or "0" means no effect.
        if (string.Empty.Equals(effectName) || "0".Equals(effectName))
        {
            return;
        }
        // The fire point is read before loading starts, so the effect is placed where the shot
        // began even if the object moves before the load callback runs.
        Vector3 pos = GetFirePointPosition();
        HPrefabPacker.PackPrefab(effectName, (obj) =>
        {
            obj.transform.parent = this.transform;
            obj.transform.position = pos;
            obj.SetActive(true);
        });
    }

    /// <summary>
    /// 特效绑定到骨骼动画上
    /// </summary>
    /// <param name="effectName"></param>
    public void PlayEffect(string effectName, string boneName = "E_Chest")
    {
        if (string.Empty.Equals(effectName) || "0".Equals(effectName))
        {
            return;
        }
        // An existing direct child with this name is reactivated instead of loading a second copy.
        Transform effectTransform = transform.FindChild(effectName);
        if (effectTransform != null)
        {
            effectTransform.gameObject.SetActive(true);
        }
        else
        {
            HPrefabPacker.PackPrefab(effectName, (obj) =>
                {
                    obj.transform.parent = this.transform;
                    obj.SetActive(true);
                    // The loaded effect gets a BoneFollower mounted on boneName so it tracks that
                    // bone of this skeleton.
                    BoneFollower follower = obj.AddComponent<BoneFollower>();
                    MountPoint(follower, boneName);
                });
        }

    }
    /// <summary>
    /// 特效绑定到骨骼动画上
    /// </summary>
    /// <param name="effectName"></param>
    public void PlayEffect(string effectName, Vector3 scale)
    {
        if (string.Empty.Equals(effectName) || "0".Equals(effectName))
        {
            return;
        }
        Transform effectTransform = transform.FindChild(effectName);
        if (effectTransform != null)
        {
            // This overload keeps z at 1 and mounts on "E_Chest". An existing child is rescaled,
            // so freezing again with new bounds resizes the ice.
            effectTransform.localScale = new Vector3(scale.x, scale.y, 1.0f);
            effectTransform.gameObject.SetActive(true);
        }
        else
        {
            HPrefabPacker.PackPrefab(effectName, (obj) =>
            {
                obj.transform.parent = this.transform;
                obj.transform.localScale = new Vector3(scale.x, scale.y, 1.0f);
                obj.SetActive(true);
                BoneFollower follower = obj.AddComponent<BoneFollower>();
                MountPoint(follower, "E_Chest");
            });
        }

    }

    /// <summary>
    /// 移除
    /// </summary>
    public void RemoveEffect(string effectName)
    {
        if (string.Empty.Equals(effectName) || "0".Equals(effectName))
        {
            return;
        }
        Transform effectTransform = transform.FindChild(effectName);
        if (effectTransform != null)
        {
            // The effect is destroyed rather than hidden, so the next PlayEffect call loads it
            // again.
            Destroy(effectTransform.gameObject);
        }
    }

    //---------------------身体--------------------------------
    /// <summary>
    /// 修改分配
    /// </summary>
    public void MountPoint(BoneFollower follwer, string boneName)
    {
        // Binds the follower to this object's skeleton renderer and the named bone.
        follwer.skeletonRenderer = m_BodyAni.m_Animation;
        follwer.boneName = boneName;
    }

    /// <summary>
    /// 添加部件
    /// </summary>
    public void AddPart(string partName, string boneName, System.Action<Transform> action = null)
    {
        // Only an empty name is skipped. The action receives the part's transform whether the part
        // was reused or freshly loaded.
        if (string.Empty.Equals(partName))
        {
            return;
        }
        Transform partObject = transform.FindChild(partName);
        if (partObject != null)
        {
            partObject.gameObject.SetActive(true);
            if (action != null)
            {
                action(partObject);
            }
        }
        else
        {
            HPrefabPacker.PackPrefab(partName, (obj) =>
                {
                    BoneFollower follower = obj.AddComponent<BoneFollower>();
                    MountPoint(follower, boneName);
                    obj.transform.localScale = Vector3.one;
                    obj.transform.parent = transform;
                    if (action != null)
                    {
                        action(obj.transform);
                    }
                });
        }
    }
    /// <summary>
    /// 移除部件
    ///  </summary>
    public void RemovePart(string partName)
    {
        if (string.Empty.Equals(partName) || "0".Equals(partName))
        {
            return;
        }
        Transform partObject = transform.FindChild(partName);
        if (partObject != null)
        {
            Destroy(partObject.gameObject);
        }
    }

    /// <summary>
    /// 设置无敌状态
    /// </summary>
    public void SetInvincible(bool bInvincible)
    {
        m_bInvincible = bInvincible;
    }

    public void SetGlideDuration(float time)
    {
        m_GlideDuration = time;
    }

    public virtual void ChangeScale(float scale, float duration = 0)
    {
        // A PetJumpTrigger child, if there is one, is given the new scale too.
        PetJumpTrigger petTrigger = transform.GetComponentInChildren<PetJumpTrigger>();
        if(petTrigger != null)
        {
            petTrigger.ChangeScale(scale);
        }
        // Duration 0 sets the scale at once with z kept at 1. Any other duration tweens with
        // DOTween's DOScale over that many seconds.
        if (duration == 0)
        {
            transform.localScale = new Vector3(scale, scale, 1);
        }
        else
        {
            transform.DOScale(scale, duration);
        }
    }

    public virtual void EnableBody(bool value)
    {
        // Only the body object is toggled; the actor and its other children stay active.
        m_BodyAni.Body.gameObject.SetActive(value);
    }

    /// <summary>
    /// Hook for subclasses. resultNum carries the skill's numeric result, which Dinosaur,
    /// DragonTurtle and FirePuff store as a time.
    /// </summary>
    public virtual void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {

    }

    /// <summary>
    /// 接收场景中物体进入视野广播
    /// </summary>
    /// <param name="collider"></param>
    public virtual void ReceiveObjEnterView(Collider collider) { }

    /// <summary>
    /// 是否骑乘状态
    /// </summary>
    public virtual bool IsRiding()
    {
        // Base objects never ride.
        return false;
    }
}
