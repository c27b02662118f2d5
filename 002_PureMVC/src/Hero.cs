/*
 * Runs the player character. Init reads role, card and level data from proxies, builds the body
 * animation, finds and hides the effect child objects, loads mount and pet companions under one
 * shared Companions root, and sends START_LEVEL_RUN after half a second. OnFrame advances the
 * protection and glide timers and lets the base class run. It then reads the mouse button, turns
 * forward movement into metre notifications, pulls in gold items and keeps z at zero. Movement is
 * a state machine: input methods such as DoJump, OnMouseClick and StartRiding pick the
 * transitions, and the Check*State overrides step the dash and ejection progress values, setting
 * speeds and physics layers. Skill triggers go to companions first, then a Tornado pendant, then
 * the skill controller.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class Hero : MoveObject
{
    /// <summary>
    /// Vertical speed used for steering up and down, both in an operable dash and while riding a
    /// flying companion.
    /// </summary>
    private const float updownSpeed = 300f;

    /// <summary>
    /// Set by StopMove so the next landing goes to the stand state instead of the move state; only
    /// Init clears it.
    /// </summary>
    private bool m_StopMove;
    private RoleData mRoleData;

    public JumpData jumpData;

    public FallData fallData;

    public DashData dashData;

    public EjectionData ejectionData;

    private static Hero instance;

    /// <summary>
    /// Counts down in OnFrame from 2 seconds. While it is positive the hero is protected and
    /// m_PassTime does not advance. StartRelive sets it again.
    /// </summary>
    private float m_ProtectedTime = 2f;

    /// <summary>
    /// Second protection switch, set from outside; IsProtected is true while either this flag or
    /// the timer holds.
    /// </summary>
    private bool m_ProtectedDis = true;

    /// <summary>
    /// Forward pixels not yet reported as whole metres; the remainder carries over between frames.
    /// </summary>
    private float m_MovePixel;

    /// <summary>
    /// Jumps made since the last landing or reset; DoJump compares it with 2 + m_ExtraJumpCount.
    /// </summary>
    private int m_iJumpCount;

    /// <summary>
    /// Skill card that supplies the pendant and its skills; cleared together with the pendant.
    /// </summary>
    private CardData m_PropertyCard;

    private GameObject m_Pendant;

    private GameObject E_Feixing_01;

    private GameObject E_Jump_01;

    private GameObject E_Jump_02;

    private GameObject DashChecker;

    private CardData m_MountData;

    private CardData m_PetData;

    private float m_PassTime;

    private RidingCompanion m_RidingCompanion;

    /// <summary>
    /// Parent of every mount and pet object; FallCliff, TriggerSkill, OnEatRidingCard and
    /// ShowOrHideOther iterate its children, and destroying it removes them all.
    /// </summary>
    private Transform m_Companions;

    /// <summary>
    /// Position at the end of the previous ProcessDistance call; the x difference to the current
    /// position is the distance moved this frame.
    /// </summary>
    private Vector3 m_PrePixelPos;

    private bool m_bDead;

    /// <summary>
    /// True between mouse button down and up; read by the glide, operable dash and riding checks.
    /// </summary>
    private bool m_bMouseDown;

    /// <summary>
    /// Set while a dash started by StartTimeDash is running; cleared only when a skill handles
    /// ABORT_TIME_DASH.
    /// </summary>
    private bool m_bTimeDash;

    private Transform m_Trans;

    /// <summary>
    /// Fetched lazily by ChangeBoxCollider and resized on every animation change.
    /// </summary>
    private BoxCollider m_HitCollider;

    /// <summary>
    /// Stops OnEatRidingCard from acting twice; EndRiding and AbortRiding clear it.
    /// </summary>
    private bool beEatRideFood;

    /// <summary>
    /// When set, DashState lets the player steer: holding the button descends, releasing climbs
    /// back to the target height.
    /// </summary>
    private bool m_DashOperate;

    /// <summary>
    /// Makes ProcessCardGuide fire the card guide check only once.
    /// </summary>
    private bool beCardGuide;

    /// <summary>
    /// Job type from the leader config; value 2 picks the skill_01 glide animation and value 5
    /// picks the skill dash with ghosting.
    /// </summary>
    private int m_CurrentJobType;

    /// <summary>
    /// Per-animation collider boxes, chosen in Init from the skill card's model switch or else from
    /// entry 1.
    /// </summary>
    private HeroBoxData heroBoxData;

    private SkeletonGhost ghost;

    private GameObject E_Biaoqing_01;

    private GameObject E_Biaoqing_02;

    private GameObject E_Biaoqing_03;

    private GameObject E_Biaoqing_04;

    private float m_RealMoveSpeed;

    /// <summary>
    /// True for 2 seconds after a guide-scene relive; during that time SetDeadState refuses to kill
    /// the hero.
    /// </summary>
    private bool m_bRelive;

    /// <summary>
    /// Bonuses from the leader, level and skills. The Add methods sum into these fields, and the
    /// getters expose them to other code.
    /// </summary>
    private float m_ExtraMagnetTime;

    private float m_ExtraShieldTime;

    private float m_ExtraRidingTime;

    private float m_ExtraDashDistance;

    private float m_ExtraFruitRatio;

    private float m_ExtraScoreRatio;

    private float m_ExtraKillScoreRatio;

    private float m_ExtraPowerRatio;

    /// <summary>
    /// Jumps allowed beyond the base two; set, not added, by SetExtraJumpCount.
    /// </summary>
    private int m_ExtraJumpCount;

    /// <summary>
    /// Uses Unity's overloaded bool test, so a destroyed instance counts as missing and the scene
    /// is searched again.
    /// </summary>
    public static Hero GetInstance()
    {
        if (!instance)
        {
            instance = FindObjectOfType(typeof(Hero)) as Hero;
        }

        return instance;
    }

    public bool ProtectedDis
    {
        set { m_ProtectedDis = value; }
    }
    
    public bool IsProtected
    {
        // Example: with m_ProtectedTime at 0.5 the hero is protected even when the flag is false;
        // after the timer runs out, only the flag decides.
        get { return m_ProtectedTime > 0 || m_ProtectedDis; }
    }

    //初始化
    public void Init(RoleData data)
    {
        // Order matters: mRoleData must be set before the two property calculations, and
        // heroBoxData must be chosen before SetBody plays any animation, because PlayAnimation
        // resizes the collider from it.
        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
        BaseLevelProxy baseLevelProxy = LevelCommand.m_Proxy;
        CardProxy cardProxy = GlobalFunctions.GetProxy<CardProxy>();
        m_Trans = transform;

        mRoleData = data;
        CalculateLevelProperty();
        CalculateRolePropertyAndSkill();

        // The raw skill card id picks only the collider data here; CreatePendant later loads the
        // card again, with the enhancement adjustment.
        if (data.skillCardId == 0)
        {
            heroBoxData = roleProxy.getHeroBoxData(1);
        }
        else
        {
            m_PropertyCard = cardProxy.GetData(data.skillCardId);
            if (m_PropertyCard.IsChangeModel)
            {
                heroBoxData = roleProxy.getHeroBoxData(m_PropertyCard.SwitchModel);
            }
            else
            {
                heroBoxData = roleProxy.getHeroBoxData(1);
            }
        }

        //美术置放HeroModel，否则会出现创建crash
        m_BodyAni = new AnimationObject(m_Trans, "default");
        m_BodyAni.SetBody(roleProxy.GetFashionSlotStr(ITEM_EFFECT_TYPE.CLOTHES_PENDANT),
            GeneralAnimationLabel(), true,
            OnBodyLoadComplete);

        // Each effect child is looked up once and hidden. FindChild throws on a missing child
        // name, so the prefab needs all of these children.
        m_StopMove = false;
        E_Feixing_01 = m_Trans.FindChild("E_Feixing_01").gameObject;
        E_Feixing_01.SetActive(false);
        E_Jump_01 = m_Trans.FindChild("E_Jump_01").gameObject;
        E_Jump_01.SetActive(false);
        E_Jump_02 = m_Trans.FindChild("E_Jump_02").gameObject;
        E_Jump_02.SetActive(false);
        DashChecker = m_Trans.FindChild("DashChecker").gameObject;
        DashChecker.SetActive(false);

        E_Biaoqing_01 = m_Trans.FindChild("E_Biaoqing_01").gameObject;
        E_Biaoqing_01.SetActive(false);
        E_Biaoqing_02 = m_Trans.FindChild("E_Biaoqing_02").gameObject;
        E_Biaoqing_02.SetActive(false);
        E_Biaoqing_03 = m_Trans.FindChild("E_Biaoqing_03").gameObject;
        E_Biaoqing_03.SetActive(false);
        E_Biaoqing_04 = m_Trans.FindChild("E_Biaoqing_04").gameObject;
        E_Biaoqing_04.SetActive(false);

        // The companions root is created only once, so a repeated Init keeps the existing root.
        if (m_Companions == null)
        {
            m_Companions = new GameObject("Companions").transform;
        }

        CardData cardData = null;
        if (data.mountCardId != 0)
        {
            int mountId = data.mountCardId;
            // With card enhancement on, an id that is not a multiple of 5 moves to the next id: 12
            // becomes 13, while 15 stays 15. Pets and the skill card use the same rule.
            if (baseLevelProxy.CardEnhance && data.mountCardId % 5 != 0)
            {
                mountId++;
            }

            cardData = cardProxy.GetData(mountId);
            CreatMount(cardData);
        }

        if (data.petCardId != 0)
        {
            int petId = data.petCardId;
            if (baseLevelProxy.CardEnhance && data.petCardId % 5 != 0)
            {
                petId++;
            }

            cardData = cardProxy.GetData(petId);
            CreatePet(cardData);
        }

        Vector3 startPosition = GlobalVariables.startPos;
        m_Trans.position = startPosition;
        // Setting m_PrePixelPos to the start position keeps the first ProcessDistance from
        // counting a jump from the old position as distance.
        m_PrePixelPos = startPosition;

        DelayDoAction(() => { GlobalFunctions.SendNotification("START_LEVEL_RUN"); }, 0.5f);
    }

    protected override bool OnBodyLoadComplete()
    {
        // Pendant and suits need the loaded body, so they run here before the base completion; the
        // ghost component comes from the new body.
        CreatePendant();
        SetSuits();
        base.OnBodyLoadComplete();
        ghost = m_BodyAni.Body.GetComponent<SkeletonGhost>();
        return true;
    }

    //换装
    private void SetSuits()
    {
        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();

        string head = roleProxy.GetFashionSlotStr(ITEM_EFFECT_TYPE.HEAD_PENDANT);
        string hand = roleProxy.GetFashionSlotStr(ITEM_EFFECT_TYPE.HAND_PENDANT);
        string foot = roleProxy.GetFashionSlotStr(ITEM_EFFECT_TYPE.FOOT_PENDANT);
        m_BodyAni.SetPart(head, hand, foot);
    }

    //设置自己本身属性
    protected override void InitSelf()
    {
        gameObject.layer = LayerMask.NameToLayer("Friend");
    }

    //默认同时指向跳跃和奔跑
    protected override string GeneralAnimationLabel()
    {
        // While riding, the companion supplies the animation label, so ApplyAnimation switches the
        // hero to the riding pose.
        if (m_RidingCompanion)
        {
            return m_RidingCompanion.GetRidingAniLabel();
        }
        else
        {
            return base.GeneralAnimationLabel();
        }
    }

    //切换到冲刺状态
    public void ChangeToDashState(bool needUp = true, float dashDistance = -1, bool dashOperate = false,
        DashState.DashType type = DashState.DashType.Normal)
    {
        // Any running time dash is aborted before the new dash replaces it.
        m_DashOperate = dashOperate;
        AbortTimeDash();
        SetDashState(dashData, needUp, dashDistance, type);
    }

    //冲刺时需要刷新距离
    public void RefreshDashState(float dashDistance = 0)
    {
        // Does nothing outside a dash. A zero distance keeps the current target and only restarts
        // the pixel count toward it.
        if (m_CurrentState != null && m_CurrentState.ID == DashState.ID)
        {
            DashState cur = m_CurrentState as DashState;
            if (dashDistance != 0)
            {
                cur.ChangeDashDis(dashDistance);
            }

            cur.ResetCurPixelDis();
        }
    }

    //是否正在冲刺
    public bool IsDashing
    {
        get
        {
            if (m_CurrentState != null && m_CurrentState.ID == DashState.ID)
            {
                return true;
            }

            return false;
        }
    }

    public bool IsStanding
    {
        get
        {
            if (m_CurrentState != null && m_CurrentState.ID == StandState.ID)
            {
                return true;
            }

            return false;
        }
    }

    public override bool IsDead()
    {
        return m_bDead;
    }

    //执行跳跃
    public void DoJump()
    {
        // Example with m_ExtraJumpCount 0: tap 1 does a normal jump. Tap 2 does a high jump and
        // fires SECOND_JUMP_BEGIN and JUMPCOUNT_OVER. Tap 3 fires AFTER_JUMPCOMPLETE and tries a
        // glide. Later taps only try to glide.
        if (IsDead())
        {
            return;
        }

        m_iJumpCount++;
        // Once the allowed jumps are used up, taps turn into glide attempts; AFTER_JUMPCOMPLETE
        // fires only on the first surplus tap.
        if (m_iJumpCount > 2 + m_ExtraJumpCount)
        {
            if (m_iJumpCount == 3 + m_ExtraJumpCount)
            {
                TriggerSkill(SKILL_ACTION.AFTER_JUMPCOMPLETE);
            }

            CheckGilde();
            return;
        }

        bool bHeighPow = m_iJumpCount >= 2 ? true : false;
        bool bjump = SetJumpState(jumpData, bHeighPow);

        // The mount jumps only when the hero's jump state was actually applied.
        if (bjump && IsRiding())
        {
            m_RidingCompanion.DoJump();
        }

        // The Jump layer is held until the jump turns down or lands, when it goes back to Friend.
        gameObject.layer = LayerMask.NameToLayer("Jump");

        if (m_iJumpCount >= 2)
        {
            //二段跳
            GlobalFunctions.SendNotification("ON_HERO_AIR_JUMP");
            // SECOND_JUMP_BEGIN fires only on exactly the second jump, even when extra jumps allow
            // a third.
            if (m_iJumpCount == 2)
            {
                TriggerSkill(SKILL_ACTION.SECOND_JUMP_BEGIN);
            }

            if (E_Jump_02 != null)
            {
                E_Jump_02.SetActive(true);
                DelayDoAction(() => { E_Jump_02.SetActive(false); }, 1);
            }

            SoundManager.GetInstance().PlaySound(SoundType.JUMP2);
        }
        else
        {
            //普通跳
            SoundManager.GetInstance().PlaySound(SoundType.JUMP);
        }

        // With one extra jump this fires on the third jump instead of the second.
        if (m_iJumpCount == 2 + m_ExtraJumpCount)
        {
            TriggerSkill(SKILL_ACTION.JUMPCOUNT_OVER);
        }
    }

    protected override void OnJumpDown()
    {
        // A glide starts here only after at least a second jump, with the button still held and no
        // time dash running.
        gameObject.layer = LayerMask.NameToLayer("Friend");
        //滑翔
        if (m_iJumpCount >= 2 && m_bMouseDown && !m_bTimeDash)
        {
            TriggerSkill(SKILL_ACTION.SECOND_JUMP_TOP);
            CheckGilde();
        }
    }

    private void CheckGilde()
    {
        // Nothing happens when the glide duration is zero. A running jump is ended with a fall
        // first, so the glide replaces the rising part.
        if (m_GlideDuration > 0)
        {
            if (m_CurrentState.ID == JumpState.ID)
            {
                OnJumpFinish(true);
            }

            StartGlide();

            BaseLevelProxy levelProxy = LevelCommand.m_Proxy;
            levelProxy.AddStatisticsNum(StatisticsType.GLIDE, 1);
        }
    }

    //执行完全通过障碍物动作
    public void DoPassJump()
    {
        // Leaving a bubble-gum ejection through this jump fires EJECTION_END, the same as
        // OnEjectionFinish does.
        if (m_CurrentState.ID == EjectionState.ID)
        {
            EjectionState ejectionState = m_CurrentState as EjectionState;
            if (ejectionState.GetEjectionType() == EjectionState.EjectionType.BUBBLE_GUM)
            {
                TriggerSkill(SKILL_ACTION.EJECTION_END);
            }
        }

        SetJumpState(jumpData, true);
        gameObject.layer = LayerMask.NameToLayer("Jump");

        if (E_Jump_02 != null)
        {
            E_Jump_02.SetActive(true);
            DelayDoAction(() => { E_Jump_02.SetActive(false); }, 1);
        }

        SoundManager.GetInstance().PlaySound(SoundType.JUMP2);

        // The count is reset after the high jump, so the player again has the full number of air
        // jumps.
        ResetJumpCount();
    }

    //跳悬崖
    public bool FallCliff()
    {
        // Asks each companion to handle FALL_CLIFF; the first one that does stops the search.
        // Returns true, meaning the hero falls to death, only when none handled it. Otherwise
        // vertical speed drops to 0.3.
        gameObject.layer = LayerMask.NameToLayer("Dead");

        bool result = true;
        foreach (Transform companion in m_Companions)
        {
            FollowHeroObject heroObject = companion.GetComponent<FollowHeroObject>();
            bool triggerRet = heroObject.TriggerSkill(SKILL_ACTION.FALL_CLIFF);
            if (triggerRet)
            {
                result = !triggerRet;
                break;
            }
        }

        if (!result)
        {
            VerSpeedScale = 0.3f;
        }

        return result;
    }

    public bool BlockDead()
    {
        // The Dead layer is set before the skill check. Returns true only when no skill handled
        // BLOCK_DEAD.
        gameObject.layer = LayerMask.NameToLayer("Dead");

        bool result = true;
        result = !TriggerSkill(SKILL_ACTION.BLOCK_DEAD);
       
       return result;
    }

    protected override bool ApplyState(State state)
    {
        // The looping run sound starts only when the run state is applied; any other applied state
        // stops the loop.
        bool apply = base.ApplyState(state);
        if (apply)
        {
            if (state.ID == RunState.ID)
            {
                SoundManager.GetInstance().PlaySound(SoundType.RUN_1, true);
            }
            else
            {
                SoundManager.GetInstance().StopLoopSound();
            }
        }

        return apply;
    }

    protected override void OnFrame()
    {
        // Pass time starts counting only after protection has run out, so the card guide appears 1
        // second after protection ends.
        if (m_ProtectedTime > 0)
        {
            m_ProtectedTime -= Time.deltaTime;
        }
        else
        {
            m_PassTime += Time.deltaTime;
        }

        // Glide timing runs before base.OnFrame. The mouse, distance, magnet and position steps
        // run after it and see the position as base.OnFrame left it.
        ProcessCardGuide();
        ProcessGlide();

        base.OnFrame();

        ProcessMouseDown();
        ProcessDistance();
        ProcessMagnet();
        ProcessPosition();
    }

    protected void ProcessCardGuide()
    {
        if (m_ProtectedTime > 0 || beCardGuide)
        {
            return;
        }

        // The guide check is asked for only once; beCardGuide blocks every later frame.
        if (m_PassTime > 1)
        {
            beCardGuide = true;

            GuideProxy guideProxy = GlobalFunctions.GetProxy<GuideProxy>();
            guideProxy.CheckCardGuideTrigger();
        }
    }

    protected override void ApplyAnimation()
    {
        if (m_BodyAni != null && m_CurrentState != null)
        {
            if (m_CurrentState.ID == RunState.ID)
            {
                // Running speeds up the animation with the global speed-up: time scale 1 with
                // speedUpScale 0.5 plays at 1.15.
                PlayAnimation(GeneralAnimationLabel(), m_TimeScale + GlobalVariables.speedUpScale * 0.3f);
            }
            else
            {
                PlayAnimation(GeneralAnimationLabel(), m_TimeScale);
            }
        }
    }

    protected override void PlayAnimation(string aniName, float timescale)
    {
        // The collider box is switched before every animation change, so hit boxes follow the
        // pose.
        ChangeBoxCollider(aniName);
        base.PlayAnimation(aniName, timescale);
    }

    //平衡位置
    private void ProcessPosition()
    {
        // Z is forced to 0 so the hero stays in the play plane.
        if (m_Trans.position.z != 0)
        {
            m_Trans.position = new Vector3(m_Trans.position.x, m_Trans.position.y, 0);
        }

        // Below y -500 while alive, FALL_HERO_DEAD is sent and an error logged every frame until
        // something marks the hero dead.
        if (m_Trans.position.y <= -500 && !IsDead())
        {
            GlobalFunctions.SendNotification("FALL_HERO_DEAD");
            Debug.LogError("异常坠崖死亡");
        }
    }

    //磁铁逻辑
    private void ProcessMagnet()
    {
        // Only gold items inside the magnet radius on the Item layer are collected; other
        // collectables are left alone.
        if (IsMagnet)
        {
            Collider[] results = Physics.OverlapSphere(m_Trans.position, m_fMagnetRegion,
                1 << LayerMask.NameToLayer("Item"));

            for (int i = 0; i < results.Length; ++i)
            {
                Collider collider = results[i];
                CollectableItem item = collider.GetComponent<CollectableItem>();
                if (item != null)
                {
                    if (item.m_Type == CollectType.GOLD_ITEM)
                    {
                        item.OnCollect(this);
                    }
                }
            }
        }
    }

    //滑翔计时
    private void ProcessGlide()
    {
        // The glide ends when its time reaches m_GlideDuration; releasing the button, landing,
        // dashing, riding or dying end it sooner.
        if (m_bReadyGlide)
        {
            m_GlideTime += Time.deltaTime;
            if (m_GlideTime >= m_GlideDuration)
            {
                EndGlide();
            }
        }
    }

    private void StartGlide()
    {
        m_bReadyGlide = true;
        m_GlideTime = 0;
        // Vertical speed is cut to a fifth while gliding; EndGlide restores it to 1.
        VerSpeedScale = 0.2f;

        if (m_CurrentJobType == 2)
        {
            PlayAnimation("skill_01", m_TimeScale);
        }
        else
        {
            PlayAnimation("glide", m_TimeScale);
        }

        if (m_Pendant != null)
        {
            Pendant pendant = m_Pendant.GetComponent<Pendant>();
            if (pendant)
            {
                pendant.PlayAttackAnimation();
            }
        }
    }

    private void EndGlide()
    {
        // The m_bReadyGlide guard makes repeated calls harmless; only a running glide restores
        // vertical speed and the pendant's idle animation.
        if (m_bReadyGlide)
        {
            m_bReadyGlide = false;
            m_GlideTime = 0;
            VerSpeedScale = 1;

            if (m_Pendant != null)
            {
                Pendant pendant = m_Pendant.GetComponent<Pendant>();
                if (pendant)
                {
                    pendant.PlayIdeAni();
                }
            }
        }
    }

    //记录每帧走的距离
    private void ProcessDistance()
    {
        // Only forward movement counts. When the hero moved back or stood still, speed stays 0 and
        // nothing is reported, but the reference position is still updated.
        float distance = m_Trans.position.x - m_PrePixelPos.x;

        m_RealMoveSpeed = 0f;
        if (distance > 0)
        {
            float tempDeltaTime = Time.deltaTime;
            // A zero deltaTime, as when the game is paused, would divide by zero, so speed is left
            // at 0.
            if (tempDeltaTime != 0)
            {
                m_RealMoveSpeed = distance / tempDeltaTime;
            }

            if (m_CurrentState != null && m_CurrentState.ID == DashState.ID)
            {
                DashState cur = m_CurrentState as DashState;
                cur.RefreshDashDis(distance);
            }

            // Example: if 150 pixels have piled up and the conversion returns 2, 128 pixels are
            // removed and 22 carry over to later frames.
            m_MovePixel += distance;
            int meterValue = GlobalTools.ConvertPixelToMetre(m_MovePixel);
            if (meterValue > 0)
            {
                m_MovePixel -= meterValue * 64;
                GlobalFunctions.SendNotification("HERO_MOVE_DISTANCE", meterValue);

                // Metres covered while dashing are also added to the dash distance statistic.
                if (m_CurrentState != null && m_CurrentState.ID == DashState.ID)
                {
                    BaseLevelProxy levelProxy = LevelCommand.m_Proxy;
                    levelProxy.AddStatisticsNum(StatisticsType.DASH_DISTANCE, meterValue);
                }
            }
        }

        m_PrePixelPos = m_Trans.position;
    }

    public float GetCurrentSpeed()
    {
        if (m_CurrentState == null)
        {
            return 0;
        }

        if (IsRiding())
        {
            // A running mount reports its own speed; any other mount is floored at MoveSpeed.
            if (m_RidingCompanion is RunningCompanion)
            {
                m_RealMoveSpeed = m_RidingCompanion.GetRealMoveSpeed();
            }
            else
            {
                m_RealMoveSpeed = (m_RealMoveSpeed < MoveSpeed) ? MoveSpeed : m_RealMoveSpeed;
            }
        }
        else
        {
            if (m_CurrentState.ID == FallState.ID)
            {
                m_RealMoveSpeed = 0;
            }

            // Outside ejection the reported speed is never below MoveSpeed; during an ejection
            // without a mount it is the measured forward speed, which may be 0.
            if (m_CurrentState.ID != EjectionState.ID)
            {
                m_RealMoveSpeed = (m_RealMoveSpeed < MoveSpeed) ? MoveSpeed : m_RealMoveSpeed;
            }
        }

        return m_RealMoveSpeed;
    }

    public void OnMouseClick()
    {
        if (m_CurrentState == null)
        {
            return;
        }

        // Clicks are swallowed while falling, dashing or riding, and during an ejection until it
        // has started coming down.
        switch (m_CurrentState.ID)
        {
            case FallState.ID:
            case DashState.ID:
            case RidingState.ID:
                return;
            case EjectionState.ID:
                EjectionState ejectionState = m_CurrentState as EjectionState;
                if (ejectionState.m_Progress == EjectionState.EjectionProgress.NONE ||
                    ejectionState.m_Progress == EjectionState.EjectionProgress.EJECTION_UP)
                {
                    return;
                }

                break;
        }

        GlobalFunctions.SendNotification("ON_MOUSE_DOWN");
    }

    //最大优先级操作，(目前用于落回时的精准操作)
    private void ProcessMouseDown()
    {
        // Runs after base.OnFrame, so the held state changes for the next frame's checks.
        // Releasing the button also ends a glide.
        if (Input.GetMouseButtonDown(0))
        {
            m_bMouseDown = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            m_bMouseDown = false;
            EndGlide();
        }
    }

    private void AdjustColliderPos()
    {
    }

    protected override void OnObjectDestory()
    {
        // Destroying the companions root takes the mounts and pets parented under it.
        base.OnObjectDestory();

        if (m_Companions != null)
        {
            Destroy(m_Companions.gameObject);
        }

        m_Companions = null;
        m_RidingCompanion = null;
        m_MountData = null;
        m_PetData = null;
        heroBoxData = null;
        if (m_Pendant != null)
        {
            Destroy(m_Pendant);
            m_Pendant = null;
            m_PropertyCard = null;
        }
        ghost = null;

        SoundManager.GetInstance().StopLoopSound();
    }

    public override void EnableBody(bool value)
    {
        base.EnableBody(value);
        //跟随时自己不能设置这个
        if (m_Pendant != null && m_Pendant.GetComponent<FollowPendant>() == null)
        {
            m_Pendant.gameObject.SetActive(value);
        }
    }

    protected override void CheckMoveState()
    {
        base.CheckMoveState();
        // Leaving the ground while moving switches to the fall state.
        if (!IsGround())
        {
            SetFallState(fallData);
        }
    }

    protected override void OnJumpFinish(bool bNeedFall)
    {
        SoundManager.GetInstance().PlaySound(SoundType.LAND_1);
        gameObject.layer = LayerMask.NameToLayer("Friend");
        // With bNeedFall the jump continues as a fall, as CheckGilde uses it; otherwise the hero
        // has landed, so the effect plays, movement resumes and the jump count resets.
        if (bNeedFall)
        {
            SetFallState(fallData);
        }
        else
        {
            PlayFallEffect();
            SetMoveState();

            ResetJumpCount();
        }
    }

    public override bool SetFallState(FallData fallData)
    {
        bool success = base.SetFallState(fallData);
        // A riding companion is put into the same fall so hero and mount come down together.
        if (success && IsRiding())
        {
            m_RidingCompanion.SetFallState(fallData);
        }

        return success;
    }

    protected override void OnFallFinish()
    {
        PlayFallEffect();

        // After StopMove the hero stands on landing instead of running again.
        if (m_StopMove)
        {
            SetStandState();
        }
        else
        {
            SetMoveState();
        }

        EndGlide();
        SoundManager.GetInstance().PlaySound(SoundType.LAND_1);

        ResetJumpCount();
    }

    private void PlayFallEffect()
    {
        if (E_Jump_01 != null)
        {
            E_Jump_01.SetActive(true);

            DelayDoAction(() => { E_Jump_01.SetActive(false); }, 1);
        }
    }

    public override void PlayFireEffect(string effectName)
    {
        // An empty name or "0" means no effect.
        if (string.Empty.Equals(effectName) || "0".Equals(effectName))
        {
            return;
        }

        // The fire point comes from the pendant when one exists, so effects start at the held item
        // and not at the body.
        Vector3 pos = Vector3.zero;
        if (m_Pendant != null)
        {
            pos = m_Pendant.GetComponent<Pendant>().GetFirePointPosition();
        }
        else
        {
            pos = GetFirePointPosition();
        }

        HPrefabPacker.PackPrefab(effectName,
            delegate(GameObject obj)
            {
                obj.transform.parent = transform;
                obj.transform.position = pos;
                obj.SetActive(true);
            }, null, 1, true);
    }

    //无敌模式
    public void StartInvincible()
    {
        // Invincibility enlarges the hero to full scale and doubles horizontal speed; EndInvicible
        // returns to 0.6 scale and normal speed.
        m_Trans.localScale = new Vector3(1f, 1f, 1f);
        HorSpeedScale = 2f;
    }

    public void EndInvicible()
    {
        m_Trans.localScale = new Vector3(0.6f, 0.6f, 1f);
        HorSpeedScale = 1f;
    }

    protected override void CheckDeadState()
    {
        // The first call, while horizontal speed is still on, schedules HERO_DEAD_ANI_FINISH in
        // 0.1 seconds; zeroing HorSpeedScale makes later calls skip this, so the notification is
        // sent once.
        VerSpeedScale = 0;
        if (HorSpeedScale != 0)
        {
            DelayDoAction(() => { GlobalFunctions.SendNotification("HERO_DEAD_ANI_FINISH"); }, 0.1f);
            HorSpeedScale = 0;
        }
    }

    protected override void CheckEjectionState()
    {
        EjectionState ejectionState = m_CurrentState as EjectionState;

        if (ejectionState != null)
        {
            //计算弹射速度
            float h;
            float v;

            // Speeds are recomputed every frame until the FINISH step, which only stops horizontal
            // movement.
            if (ejectionState.m_Progress != EjectionState.EjectionProgress.FINISH)
            {
                ejectionState.CalculateEjectionSpeed(out h, out v);
                m_HorizontalSpeed = h;
                m_VerticalSpeed = v;
            }

            //检查是否要改变弹射状态
            switch (ejectionState.m_Progress)
            {
                // Progress runs NONE, then EJECTION_UP, then EJECTION_DOWN, then FINISH. REBOUND
                // and FALL_DEAD are the deadly kinds: they end any glide and mount and use the
                // Dead layer. Other kinds make the hero invincible on the Jump layer.
                case EjectionState.EjectionProgress.NONE:
                {
                    if ((ejectionState.GetEjectionType() == EjectionState.EjectionType.REBOUND) ||
                        (ejectionState.GetEjectionType() == EjectionState.EjectionType.FALL_DEAD))
                    {
                        EndGlide();
                        AbortRiding();
                        gameObject.layer = LayerMask.NameToLayer("Dead");
                    }
                    else
                    {
                        SetInvincible(true);
                        gameObject.layer = LayerMask.NameToLayer("Jump");
                    }

                    ejectionState.m_Progress = EjectionState.EjectionProgress.EJECTION_UP;
                }
                    break;
                case EjectionState.EjectionProgress.EJECTION_UP:
                {
                    // The top of the arc is reached when movement turns downward. Deadly kinds
                    // then switch to the HitGround layer, other kinds to Friend.
                    if (m_MoveMotion.y < 0)
                    {
                        ejectionState.m_Progress = EjectionState.EjectionProgress.EJECTION_DOWN;

                        if (ejectionState.GetEjectionType() == EjectionState.EjectionType.REBOUND ||
                            ejectionState.GetEjectionType() == EjectionState.EjectionType.FALL_DEAD)
                        {
                            if (gameObject.layer != LayerMask.NameToLayer("HitGround"))
                            {
                                gameObject.layer = LayerMask.NameToLayer("HitGround");
                            }
                        }
                        else
                        {
                            gameObject.layer = LayerMask.NameToLayer("Friend");
                        }

                        //下落要断桥
                        GlobalFunctions.SendNotification("KILL_ALL_BRIDGE");
                    }
                }
                    break;
                case EjectionState.EjectionProgress.EJECTION_DOWN:
                {
                    // Ground contact ends the descent only after more than 0.2 seconds of
                    // ejection; the state's own finish check can end it at any time.
                    if ((ejectionState.passTime > 0.2f) && IsGround())
                    {
                        ejectionState.m_Progress = EjectionState.EjectionProgress.FINISH;
                    }
                    if (ejectionState.IsFinish())
                    {
                        ejectionState.m_Progress = EjectionState.EjectionProgress.FINISH;
                    }
                }
                    break;
                case EjectionState.EjectionProgress.FINISH:
                {
                    m_HorizontalSpeed = 0;
                    OnEjectionFinish(ejectionState.GetEjectionType());
                }
                    break;
            }
        }
    }

    private void OnEjectionFinish(EjectionState.EjectionType ejectionType)
    {
        // Deadly kinds end in a collision death with the controller back on. Bubble gum fires
        // EJECTION_END. Every other kind drops invincibility and runs again.
        if ((ejectionType == EjectionState.EjectionType.REBOUND) ||
            (ejectionType == EjectionState.EjectionType.FALL_DEAD))
        {
            SetDeadState(DEAD_TYPE.COLLISTION_DEAD, false);
            m_Controller.enabled = true;
        }
        else
        {
            if (ejectionType == EjectionState.EjectionType.BUBBLE_GUM)
            {
                TriggerSkill(SKILL_ACTION.EJECTION_END);
            }

            SetInvincible(false);
            SetMoveState();
        }
    }

    public override void StartRelive()
    {
        //设置下标志位
        HorSpeedScale = 1;
        VerSpeedScale = 1;
        m_bDead = false;

        ResetJumpCount();

        SoundManager.GetInstance().PlaySound(SoundType.JSFH);
        GlobalFunctions.SendNotification("KILL_ALL_BRIDGE");
       
        gameObject.layer = LayerMask.NameToLayer("Friend");
        ResetController();

        // In the guide scene or that one level id, the hero moves 800 back and to y 150 and falls.
        // For 2 seconds m_bRelive makes SetDeadState refuse any death.
        if (GlobalVariables.inGuideScene||LevelCommand.m_Proxy.GetLevelData.levelId == 30101)
        {
            m_ProtectedTime = 1.5f;
            Vector3 pos = transform.position;
            pos.Set(pos.x -800, 150, 0);
            transform.position = pos;
            m_CurrentState = null;
            SetFallState(fallData);
            Debug.Log("请求复活");
            m_bRelive = true;

            DelayDoAction(() => { m_bRelive = false; }, 2);
        }
        else
        {
            // Elsewhere the hero gets 2 seconds of protection. Nearby units are removed, the hero
            // is placed at y 150 on the same x, and a 50-distance dash begins.
            m_ProtectedTime = 2f;
            //杀死可能处于屏幕外的，但逻辑存在的怪物
            GlobalFunctions.SendNotification("KILL_REGION_UNIT", 1000);
            Vector3 pos = transform.position;
            pos.Set(pos.x, 150, 0);
            transform.position = pos;
            m_CurrentState = null;
            ChangeToDashState(true, 50);

            PlayEffect("E_Baokai_01", "E_Chest");
        }
    }

    private void CreatMount(CardData cd)
    {
        // The card is stored in a field because the load callback reads it; if two loads overlap,
        // both callbacks see the later card.
        m_MountData = cd;
        HPrefabPacker.PackPrefab(m_MountData.scriptModel, OnMountLoaded, null, 3, true);
    }

    private void OnMountLoaded(GameObject obj)
    {
        FollowHeroObject comp = obj.GetComponent<FollowHeroObject>();
        Vector3 pos = GlobalVariables.startPos;
        // Only the mount is positioned, at the level start plus its own offsets; pets are parented
        // without a position.
        pos.Set(pos.x + comp.offsetX, pos.y + comp.offsetY, pos.z);
        obj.transform.position = pos;

        Debug.Log("创建坐骑" + m_MountData.cardName);
        comp.SetCardData(m_MountData);
        obj.transform.parent = m_Companions;
    }

    public override bool SetEjectionState(EjectionData ejctionData, EjectionState.EjectionType ejectionType)
    {
        // DEAD and FALL_DEAD mark the hero dead at once. REBOUND is handled as a death only when
        // the ejection finishes.
        if (ejectionType == EjectionState.EjectionType.DEAD ||
            ejectionType == EjectionState.EjectionType.FALL_DEAD)
        {
            m_bDead = true;

            AbortTimeDash();
            SoundManager.GetInstance().PlaySound(SoundType.DEAD);
        }

        return base.SetEjectionState(ejctionData, ejectionType);
    }

    public void StartRiding(RidingCompanion companion)
    {
        // A flying companion puts the hero into the riding state. Other mounts turn off the hero's
        // own movement and set tempUpScale to 1.3, which raises MoveSpeed by 30%.
        if (companion is FlyCompanion)
        {
            SetRidingState();
        }
        else
        {
            m_bEnMove = false;
            GlobalVariables.tempUpScale = 1.3f;
        }//这句话是为了上坐骑时生命周期开始改变玩家和轨迹相对性

        EndGlide();
        AbortTimeDash();

        m_RidingCompanion = companion;
        // Riding starts invincible with a fresh jump count, and ApplyAnimation switches to the
        // companion's riding label.
        SetInvincible(true);
        ResetJumpCount();
        ApplyAnimation();

        if (!IsDead())
        {
            gameObject.layer = LayerMask.NameToLayer("Jump");
        }
        else
        {
            // Mounting while dead brings back the speed scales that the death handling had zeroed.
            HorSpeedScale = 1;
            VerSpeedScale = 1;
        }
    }

    public void EndRiding()
    {
        // Undoes StartRiding: speed boost, movement flag, invincibility and the ride-food guard.
        GlobalVariables.tempUpScale = 1;

        beEatRideFood = false;
        m_bEnMove = true;
        SetInvincible(false);

        if (m_RidingCompanion)
        {
            //默认坐骑落下时才会推图
            m_RidingCompanion.SetRiding(false);
            m_RidingCompanion = null;
        }

        GlobalFunctions.SendNotification("KILL_REGION_UNIT", 1000);
        GlobalFunctions.SendNotification("KILL_ALL_BRIDGE");
        
        // A dead rider falls and gets a TREAD_DEAD death half a second later; a living one does a
        // high jump off the mount, which also resets the jump count.
        if (IsDead())
        {
            SetFallState(fallData);
            m_Controller.enabled = true;
            DelayDoAction(() => { SetDeadState(DEAD_TYPE.TREAD_DEAD, false); }, 0.5f);
        }
        else
        {
            DoPassJump();
        }

        GlobalFunctions.SendNotification("SHOW_OR_HIDE_RIDING_CARD", 0);
    }

    protected override void CheckDashState()
    {
        DashState dashState = m_CurrentState as DashState;
        if (dashState != null)
        {
            switch (dashState.m_Progress)
            {
                // Setup step: the hero runs at MoveSpeed on the Dash layer without gravity. It
                // goes straight to DASHING when already at or above the target height or when no
                // climb is wanted; otherwise it climbs first.
                case DashState.DashProgress.NONE:
                {
                    m_HorizontalSpeed = MoveSpeed;
                    gameObject.layer = LayerMask.NameToLayer("Dash");
                    m_bIgnoreGravicity = true;
                    if (m_Trans.position.y >= dashState.m_TargetY || !dashState.m_bNeedUp)
                    {
                        Vector3 pos = m_Trans.position;
                        pos.Set(m_Trans.position.x, dashState.m_TargetY, m_Trans.position.z);
                        dashState.m_Progress = DashState.DashProgress.DASHING;
                        ApplyAnimation();
                    }
                    else
                    {
                        dashState.m_Progress = DashState.DashProgress.START_JUMP;
                        ApplyAnimation();
                    }
                }
                    break;
                case DashState.DashProgress.START_JUMP:
                {
                    // The climb rises at 800 per second until the target height, then snaps to it
                    // exactly and starts dashing.
                    if (m_Trans.position.y >= dashState.m_TargetY)
                    {
                        Vector3 pos = m_Trans.position;
                        pos.Set(m_Trans.position.x, dashState.m_TargetY, m_Trans.position.z);
                        m_Trans.position = pos;
                        dashState.m_Progress = DashState.DashProgress.DASHING;
                        ApplyAnimation();
                    }
                    else
                    {
                        m_VerticalSpeed = 800;
                    }
                }
                    break;
                case DashState.DashProgress.DASHING:
                {
                    // The flight effect is not shown for skill dashes; the dash checker is shown
                    // for every dash.
                    if (!E_Feixing_01.activeSelf && dashState.m_DashType != DashState.DashType.Skill)
                    {
                        E_Feixing_01.SetActive(true);
                    }

                    if (!DashChecker.activeSelf)
                    {
                        DashChecker.SetActive(true);
                    }

                    // Dash speed is added to the normal run speed, so dashes get faster with
                    // speed-up and mounts.
                    m_HorizontalSpeed = MoveSpeed + dashState.CalculateDashSpeed();

                    if (dashState.IsFinish())
                    {
                        dashState.m_Progress = DashState.DashProgress.FINISH;
                    }

                    // In an operable dash, holding the button descends at 300 until y is below
                    // -200, and releasing it climbs back to the target height.
                    if (m_DashOperate)
                    {
                        if (m_bMouseDown)
                        {
                            m_VerticalSpeed = -updownSpeed;
                            if (transform.position.y < -200)
                            {
                                m_VerticalSpeed = 0;
                            }
                        }
                        else
                        {
                            m_VerticalSpeed = updownSpeed;
                            if (transform.position.y >= dashState.m_TargetY)
                            {
                                m_VerticalSpeed = 0;
                            }
                        }
                    }
                }
                    break;
                case DashState.DashProgress.FINISH:
                {
                    // Finishing restores the Friend layer and gravity and hides the dash objects.
                    // A time dash is aborted; other dashes remove nearby units. The hero then
                    // falls and loses invincibility.
                    gameObject.layer = LayerMask.NameToLayer("Friend");
                    m_bIgnoreGravicity = false;

                    E_Feixing_01.SetActive(false);
                    DashChecker.SetActive(false);

                    //冲刺时断桥
                    GlobalFunctions.SendNotification("KILL_ALL_BRIDGE");
                    if (!m_bTimeDash)
                    {
                        GlobalFunctions.SendNotification("KILL_REGION_UNIT", 1000);
                    }
                    else
                    {
                        AbortTimeDash();
                    }

                    if (ghost)
                    {
                        ghost.ghostingEnabled = false;
                    }

                    SetFallState(fallData);
                    SetInvincible(false);
                }
                    break;
            }
        }
    }

    protected override void CheckRidingState()
    {
        // Runs every riding frame: it keeps the 30% boost and normal vertical scale, and steers
        // the companion.
        GlobalVariables.tempUpScale = 1.3f;
        m_HorizontalSpeed = MoveSpeed;
        VerSpeedScale = 1;

        if (m_RidingCompanion)
        {
            //鼠标按下屏幕下降
            if (m_bMouseDown && !m_RidingCompanion.bRidingDisMouse)
            {
                m_RidingCompanion.TriggerSkill(SKILL_ACTION.MOUSE_DOWN);
                m_VerticalSpeed = -updownSpeed;
                if (m_RidingCompanion.transform.position.y < -250)
                {
                    m_VerticalSpeed = 0;
                }
            }
            else
            {
                m_VerticalSpeed = updownSpeed;
                if (m_RidingCompanion.transform.position.y > m_RidingCompanion.m_FlyHeight)
                {
                    m_VerticalSpeed = 0;
                }
            }
        }
    }

    public override bool IsRiding()
    {
        return m_RidingCompanion != null;
    }

    public void AbortRiding()
    {
        // Unlike EndRiding, this only leaves the mount: there is no jump, no death handling and no
        // unit or bridge notification besides hiding the riding card.
        if (IsRiding())
        {
            m_bEnMove = true;
            beEatRideFood = false;
            SetInvincible(false);
            m_RidingCompanion.SetRiding(false);
            m_RidingCompanion = null;
            GlobalVariables.tempUpScale = 1;

            GlobalFunctions.SendNotification("SHOW_OR_HIDE_RIDING_CARD", 0);
        }
    }

    public override bool IsGround()
    {
        // While riding, ground contact is the companion's.
        if (IsRiding())
        {
            return m_RidingCompanion.IsGround();
        }
        else
        {
            return base.IsGround();
        }
    }

    public void OnEatRidingCard(string ridingName)
    {
        // Ride food is ignored while riding, dead, dashing, or after food was already eaten for
        // this ride.
        if (IsRiding() || IsDead() || IsDashing || beEatRideFood)
        {
            return;
        }

        // Companions are matched by GameObject name; the loop does not stop, so every companion
        // with that name is told.
        foreach (Transform companion in m_Companions)
        {
            if (companion.name == ridingName)
            {
                beEatRideFood = true;
                RidingCompanion riding = companion.GetComponent<RidingCompanion>();
                riding.OnEatRidingItem();
            }
        }
    }

    private void CreatePet(CardData cd)
    {
        m_PetData = cd;
        HPrefabPacker.PackPrefab(m_PetData.scriptModel, OnPetLoaded, null, 3, true);
    }

    private void OnPetLoaded(GameObject obj)
    {
        FollowHeroObject comp = obj.GetComponent<FollowHeroObject>();
        Debug.Log("创建宠物" + m_PetData.cardName);
        comp.SetCardData(m_PetData);
        obj.transform.parent = m_Companions;
    }

    //创建身上的手持设备
    private void CreatePendant()
    {
        // No skill card means no pendant. A model-changing card adds its skills straight to the
        // hero and creates no pendant object.
        if (mRoleData.skillCardId == 0)
        {
            return;
        }

        CardProxy cardProxy = GlobalFunctions.GetProxy<CardProxy>();
        BaseLevelProxy levelProxy = LevelCommand.m_Proxy;
        int skillId = mRoleData.skillCardId;
        if (levelProxy.CardEnhance && skillId % 5 != 0)
        {
            skillId++;
        }

        m_PropertyCard = cardProxy.GetData(skillId);
        if (m_PropertyCard != null)
        {
            if (m_PropertyCard.IsChangeModel)
            {
                for (int i = 0; i < m_PropertyCard.skillList.Length; i++)
                {
                    AddSkillEffect(m_PropertyCard.skillList[i]);
                }
            }
            else
            {
                LoadPendantModel(m_PropertyCard);
            }
        }
    }

    private void LoadPendantModel(CardData data)
    {
        // With a handing point, the pendant is built here as a child of the hero: a component
        // named by scriptModel is added, a BoneFollower pins it to the bone, and the skills go to
        // the hero. Without one, a prefab is loaded and the skills go to its FollowPendant.
        if (!string.Empty.Equals(data.handingPoint))
        {
            m_Pendant = new GameObject(data.scriptModel);
            m_Pendant.transform.parent = m_Trans;
            m_Pendant.transform.localScale = Vector3.one;

            Pendant script = m_Pendant.AddComponent(data.scriptModel) as Pendant;
            script.SetCardData(m_PropertyCard);
            BoneFollower bf = m_Pendant.AddComponent<BoneFollower>();
            MountPoint(bf, data.handingPoint);

            for (int i = 0; i < m_PropertyCard.skillList.Length; i++)
            {
                AddSkillEffect(m_PropertyCard.skillList[i]);
            }
        }
        else
        {
            HPrefabPacker.PackPrefab(data.scriptModel,
                delegate(GameObject obj)
                {
                    // m_Pendant stays null until this callback runs, so fire effects and skill
                    // checks fall back to the hero before then.
                    m_Pendant = obj;
                    FollowPendant script = obj.GetComponent<FollowPendant>();
                    script.SetCardData(m_PropertyCard);
                    for (int i = 0; i < m_PropertyCard.skillList.Length; i++)
                    {
                        script.AddSkillEffect(m_PropertyCard.skillList[i]);
                    }
                }, null, 1, true);
        }
    }

    public void RemovePendant()
    {
        if (m_Pendant != null)
        {
            Destroy(m_Pendant);
            m_Pendant = null;
            m_PropertyCard = null;
        }
    }
    //修改
    public void ChangeHeroDashDis(int dis)
    {
        // Only acts during a dash. A nonzero distance stops steering and retargets the dash; zero
        // ends the dash on the next DashState check.
        if (m_CurrentState.ID == DashState.ID)
        {
            if (dis != 0)
            {
                m_DashOperate = false;
                AbortTimeDash();
                DashState dashState = m_CurrentState as DashState;
                dashState.ChangeDashDis(dis);
            }
            else
            {
                DashState dashState = m_CurrentState as DashState;
                dashState.m_Progress = DashState.DashProgress.FINISH;
            }
        }
    }

    public void ShowOrHideOther(bool bo)
    {
        // Shows or hides every companion, and the pendant only when it is a follow pendant with no
        // handing point.
        foreach (Transform  tos in this.m_Companions)
        {
            tos.gameObject.SetActive(bo);
        }
        if (m_Pendant != null && string.Empty.Equals(m_PropertyCard.handingPoint))
        {
            m_Pendant.SetActive(bo);
        }
        
    }

    public void StopMove()
    {
        // Jumps turn into falls and runs into standing; riding ends with EndRiding. The flag set
        // afterwards makes the next landing stand.
        switch (m_CurrentState.ID)
        {
            case StandState.ID:
                break;
            case JumpState.ID:
                SetFallState(fallData);
                break;
            case RunState.ID:
                SetStandState();
                break;
            case RidingState.ID:
                EndRiding();
                break;
            case FallState.ID:
                break;
        }

        m_StopMove = true;
    }

    public override bool SetDeadState(DEAD_TYPE deadType, bool bLoop = false)
    {
        // Deaths are ignored during the relive grace period.
        if(m_bRelive)
           return false;
      
      
        SoundManager.GetInstance().PlaySound(SoundType.DEAD);
        EndGlide();
        bool ret = base.SetDeadState(deadType, true);

        // Collider and controller are switched back on after the base death handling.
        if (m_BoxCollider != null)
        {
            m_BoxCollider.enabled = true;
        }

        if (m_Controller != null)
        {
            m_Controller.enabled = true;
        }

        m_bDead = true;
        return ret;
    }

    protected override bool SetDashState(DashData dashData, bool needUp, float targetDis = -1,
        DashState.DashType type = DashState.DashType.Normal)
    {
        // A dash replaces gliding and riding and makes the hero invincible until its FINISH step.
        EndGlide();
        AbortRiding();
        SetInvincible(true);

        return base.SetDashState(dashData, needUp, targetDis, type);
    }

    public void ResetJumpCount()
    {
        m_iJumpCount = 0;
    }

    public override bool TriggerSkill(SKILL_ACTION action)
    {
        // Companions are asked first; the first to handle the action ends the search and the
        // hero's own skills are skipped.
        foreach (Transform companion in m_Companions)
        {
            BaseObject baseObject = companion.GetComponent<BaseObject>();
            if (baseObject.TriggerSkill(action))
            {
                return true;
            }
        }

        // KILL_BUILDING goes to a pendant named Tornado, and its answer is final even when false.
        // A code-built pendant takes its name from scriptModel.
        if (m_Pendant != null && action == SKILL_ACTION.KILL_BUILDING)
        {
            if (m_Pendant.name == "Tornado")
            {
                Tornado pendant = m_Pendant.GetComponent<Tornado>();
                return pendant.TriggerSkill(action);
            }
        }

        if (m_SkillController == null)
        {
            return false;
        }

        return m_SkillController.TriggerSkill(action);
    }

    public bool CheckHasSkill(SKILL_TYPE type)
    {
        if (m_SkillController == null)
        {
            return false;
        }

        return m_SkillController.CheckHasSkill(type);
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        // Skill type 1 throws a gain item from the fire point toward a point 800 right of the
        // camera at y 0; an empty bullet effect picks a random item.
        if (skillType == 1)
        {
            SkillProxy proxy = GlobalFunctions.GetProxy<SkillProxy>();
            SkillData data = proxy.GetSkillData(skillid);
            //火焰! 
            Vector3 pos = CameraController.GetInstance().transform.position;
            pos.Set(pos.x + 800, 0f, 0);

            GainItemCreator itemCreator = new GainItemCreator();
            if (string.IsNullOrEmpty(data.bulletEffect))
            {
                itemCreator.CreateRandomGainItem(GetFirePointPosition(), GlobalFunctions.GetClipRoot(), pos);
            }
            else
            {
                itemCreator.CreateGainItem(data.bulletEffect, GetFirePointPosition(), GlobalFunctions.GetClipRoot(),
                    pos);
            }
        }
    }

    public override float MoveSpeed
    {
        get
        {
            // Example: moveSpeed 400, speedUpScale 0.5 and the 1.3 riding boost give 400 × 1.5 ×
            // 1.3 = 780.
            return moveSpeed * (1 + GlobalVariables.speedUpScale) * GlobalVariables.tempUpScale;
        }

        set { moveSpeed = value; }
    }

    private void OnGUI()
    {
    }

    //----------------------------角色属性和技能逻辑---------------------------------
    public void SetExtraJumpCount(int time)
    {
        // Sets, not adds, unlike the other bonus methods; DoJump reads it on every jump.
        m_ExtraJumpCount = time;
    }

    public void AddExtraMagnetTime(float time)
    {
        m_ExtraMagnetTime += time;
    }

    public float ExtraMagnetTime
    {
        get { return m_ExtraMagnetTime; }
    }

    public void AddExtraKillScoreRatio(float value)
    {
        m_ExtraKillScoreRatio += value;
    }

    public float ExtraKillScoreRatio
    {
        get { return m_ExtraKillScoreRatio; }
    }

    public void AddExtraShieldTime(float time)
    {
        m_ExtraShieldTime += time;
    }

    public float ExtraShieldTime
    {
        get { return m_ExtraShieldTime; }
    }

    public void AddExtraRidingTime(float time)
    {
        m_ExtraRidingTime += time;
    }

    public float ExtraRidingTime
    {
        get { return m_ExtraRidingTime; }
    }

    public void AddExtraDashDistance(float distance)
    {
        m_ExtraDashDistance += distance;
    }

    public float ExtraDashDistance
    {
        get { return m_ExtraDashDistance; }
    }

    public void AddExtraFruitRatio(float ratio)
    {
        m_ExtraFruitRatio += ratio;
    }

    public float ExtraFruitRatio
    {
        get { return m_ExtraFruitRatio; }
    }

    public void AddExtraScoreRatio(float ratio)
    {
        m_ExtraScoreRatio += ratio;
    }

    public float ExtraScoreRatio
    {
        get { return m_ExtraScoreRatio; }
    }

    public void AddExtraPowerRatio(float ratio)
    {
        m_ExtraPowerRatio += ratio;
    }

    public float ExtraPowerRatio
    {
        get { return m_ExtraPowerRatio; }
    }

    //计算关卡携带的属性，目前只有距离分数加成
    public void CalculateLevelProperty()
    {
        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
        LeaderLvData levelData = roleProxy.GetLeaderLvData(mRoleData.level);

        // The leader level's performance value is scaled by 1/10000, so 500 adds 0.05 to the score
        // ratio on top of the leader bonus.
        float result = levelData.performace * 1f / 10000f;
        AddExtraScoreRatio(result);
    }


    public void CalculateRolePropertyAndSkill()
    {
        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
        LeaderData leaderData = roleProxy.GetUseLeaderConfig();
        // The job type is stored for the glide and time dash choices. The leader bonuses are added
        // to the sums already made by CalculateLevelProperty.
        m_CurrentJobType = leaderData.jobType;

        AddExtraMagnetTime(leaderData.GetStart);
        AddExtraDashDistance(leaderData.Getfly);
        AddExtraShieldTime(leaderData.Getdeadfly);
        AddExtraScoreRatio(leaderData.Getperformance);

        //添加技能
        if (string.IsNullOrEmpty(leaderData.skills))
        {
            return;
        }

        int[] skillList = leaderData.GetSkills;
        for (int i = 0; i < skillList.Length; ++i)
        {
            AddSkillEffect(skillList[i]);
        }
    }

    public bool CheckIsTread(BaseObject obj)
    {
        // A dead or dashing hero never treads; this check applies only when a state is set.
        if (m_CurrentState != null)
        {
            //死亡，冲刺状态
            if (IsDead() || IsDashing)
            {
                return false;
            }
        }

        // Only a running mount can tread, measured from the mount's position; a flying mount never
        // treads.
        if (IsRiding())
        {
            if (m_RidingCompanion is RunningCompanion)
            {
                if (m_RidingCompanion.transform.position.y - obj.transform.position.y > 15 ||
                    m_RidingCompanion.transform.position.x > obj.transform.position.x)
                {
                    return true;
                }
            }

            return false;
        }

        // The hero treads when more than 15 above the object or already past it in x: hero y 120
        // over object y 100 gives 20, which is a tread.
        if (m_Trans.position.y - obj.transform.position.y > 15 || transform.position.x > obj.transform.position.x)
        {
            return true;
        }

        return false;
    }

    public void StartTimeDash()
    {
        // Job type 5 gets the skill dash with ghost trails; others get a normal dash. Neither
        // climbs, and both use the default distance.
        if (m_CurrentJobType == 5)
        {
            ChangeToDashState(false, -1, false, DashState.DashType.Skill);
            if (ghost != null)
            {
                ghost.ghostingEnabled = true;
            }
        }
        else
        {
            ChangeToDashState(false, -1, false, DashState.DashType.Normal);
        }

        // The flag is set after ChangeToDashState, because that call first aborts any earlier time
        // dash.
        m_bTimeDash = true;
    }

    public void AbortTimeDash()
    {
        // Ghosting is switched off right away, but the flag is cleared only when some skill
        // handles ABORT_TIME_DASH.
        if (m_bTimeDash)
        {
            if (ghost)
            {
                ghost.ghostingEnabled = false;
            }

            if (TriggerSkill(SKILL_ACTION.ABORT_TIME_DASH))
            {
                m_bTimeDash = false;
            }
        }
    }

    public void ChangeBoxCollider(string aniName)
    {
        if (m_HitCollider == null)
        {
            m_HitCollider = GetComponent<BoxCollider>();
        }

        // Row 0 of the box data is the centre and row 1 the size, with depth fixed at 40:
        // {{0,50},{60,100}} gives centre (0,50,0) and size (60,100,40).
        if (m_HitCollider != null && heroBoxData != null)
        {
            int[,] data = heroBoxData.GetBoxData(aniName);
            m_HitCollider.center = new Vector3(data[0, 0], data[0, 1], 0);
            m_HitCollider.size = new Vector3(data[1, 0], data[1, 1], 40);
        }
    }

    public void ShowExpression(EXPRESSION_TYPE type)
    {
        switch (type)
        {
            case EXPRESSION_TYPE.LAUGH:
                break;
            case EXPRESSION_TYPE.CRY:
                break;
        }
    }
}
