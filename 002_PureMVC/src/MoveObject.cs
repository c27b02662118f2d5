/*
 * Base class for objects moved by a CharacterController through a state machine. Each frame,
 * OnFrame dispatches on the current state's ID to a Check method, which sets the horizontal and
 * vertical speeds. OnFrame then multiplies these by their scales and by deltaTime and, while
 * movement is enabled, passes the result to the controller. Each Set*State method builds a new
 * state, applies it to the body animation and makes it current, refusing some transitions such as
 * leaving death. The controller and box collider are disabled on death and re-enabled whenever the
 * object is enabled.
 */
using UnityEngine;

public class MoveObject : BaseObject
{
    protected CharacterController           m_Controller;
    protected float                         m_HorizontalSpeed;
    protected float                         m_VerticalSpeed;
    protected float                         moveSpeed; // 移动速度
    public float                            gravicity;//重力荷载

    /// <summary>
    /// When true, Gravicity returns 0, so no state adds a downward pull.
    /// </summary>
    protected bool                          m_bIgnoreGravicity;
    private float                           m_HorSpeedScale;
    private float                           m_VerSpeedScale;
    /// <summary>
    /// When false, OnFrame still computes m_MoveMotion but does not pass it to the controller;
    /// subclasses clear it while tweens move the body.
    /// </summary>
    protected bool                          m_bEnMove;
    /// <summary>
    /// Displacement for the current frame, already multiplied by deltaTime.
    /// </summary>
    protected Vector3                       m_MoveMotion;//位移矢量

    protected BoxCollider                   m_BoxCollider;

    protected Transform m_Shadow;

    void Start()
    {
        // general param
        m_bEnMove = true;
        // The scales are set to 1 before InitSelf, so subclass initialization runs on defaults and
        // may change them.
        m_HorSpeedScale = 1.0f;
        m_VerSpeedScale = 1.0f;

        m_Controller = GetComponent<CharacterController>();
        m_BoxCollider = GetComponent<BoxCollider>();
        m_Shadow = transform.FindChild("shadow");
        if (m_Shadow != null)
        {
            // The shadow starts hidden; ProcessShadow shows it only while moving or standing.
            m_Shadow.gameObject.SetActive(false);
        }
        InitSelf();
    }

    public override void StartRelive()
    {
        // Reliving restores both scales, which subclasses set to 0 or other values during skills.
        m_HorSpeedScale = 1.0f;
        m_VerSpeedScale = 1.0f;
        base.StartRelive();
    }

    void OnEnable()
    {
        // On the first enable this runs before Start, so the fields are still null and the checks
        // skip them. Later enables undo what SetDeadState disabled.
        ResetController();
    }

    protected void ResetController()
    {
        if (m_Controller != null)
        {
            m_Controller.enabled = true;
        }
        if (m_BoxCollider != null)
        {
            m_BoxCollider.enabled = true;
        }
    }

    protected override string GeneralAnimationLabel()
    {
        return m_CurrentState != null ? m_CurrentState.GetLabel() : "stand";
    }

    /// <summary>
    /// Only a current dead state blocks this. Any other state, including attack, dash and riding,
    /// is replaced by a fresh MoveState, and one is also created when there is no state.
    /// </summary>
    public virtual bool SetMoveState()
    {
        if (m_CurrentState != null)
        {
            switch (m_CurrentState.ID)
            {
                case State.STATE_STAND:
                case State.STATE_MOVE:
                case State.STATE_JUMP:
                    break;
                case State.STATE_DEAD:
                    return false;
            }
        }
        MoveState state = new MoveState();
        state.Apply(m_BodyAni);
        ApplyState(state);
        return true;
    }

    /// <summary>
    /// Riding is refused only when already riding; a dead state does not block it.
    /// </summary>
    public virtual bool SetRidingState()
    {
        if (m_CurrentState != null)
        {
            switch (m_CurrentState.ID)
            {
                case State.STATE_MOVE:
                case State.STATE_STAND:
                case State.STATE_JUMP:
                    break;
                case State.STATE_RIDING:
                    return false;
                case State.STATE_DEAD:
                    break;
            }
        }
        RidingState state = new RidingState();
        state.Apply(m_BodyAni);
        ApplyState(state);
        return true;
    }

    public virtual bool SetJumpState(JumpData jumpData, bool bAirJump)
    {
        // The start position is kept in xx and yy, which CheckJumpState later turns into distances
        // travelled.
        xx = transform.position.x;
        yy = transform.position.y;
        if (m_CurrentState != null)
        {
            // Every case only breaks, so a jump is applied from any state and the method always
            // returns true.
            switch (m_CurrentState.ID)
            {
                case State.STATE_STAND:
                case State.STATE_MOVE:
                case State.STATE_JUMP:
                case State.STATE_FALL:
                case State.STATE_DEAD:
                    break;
            }
        }

        JumpState state = new JumpState(jumpData, MoveSpeed, bAirJump);
        state.Apply(m_BodyAni);
        ApplyState(state);
        return true;
    }

    public virtual bool SetFallState(FallData fallData)
    {
        if (m_CurrentState != null)
        {
            switch (m_CurrentState.ID)
            {
                case State.STATE_STAND:
                case State.STATE_MOVE:
                case State.STATE_JUMP:
                case State.STATE_FALL:
                    break;
                case State.STATE_DEAD:
                    return false;
            }
        }

        FallState state = new FallState(fallData);
        state.Apply(m_BodyAni);
        ApplyState(state);
        return true;
    }

    /// <summary>
    /// Dead blocks the dash. If already dashing, the current dash is extended to targetDis rather
    /// than restarted, provided needUp is false or the object is already above the dash's
    /// m_TargetY. Otherwise a new DashState replaces the current state.
    /// </summary>
    protected virtual bool SetDashState(DashData dashData, bool needUp, float targetDis = -1, DashState.DashType type = DashState.DashType.NULL)
    {
        if (m_CurrentState != null)
        {
            switch (m_CurrentState.ID)
            {
                case State.STATE_STAND:
                case State.STATE_MOVE:
                case State.STATE_JUMP:
                case State.STATE_FALL:
                case State.STATE_RIDING:
                    break;
                case State.STATE_DASH:
                    DashState currentState = m_CurrentState as DashState;
                    if (!needUp || (needUp && transform.position.y > currentState.m_TargetY))
                    {
                        currentState.ChangeDashDis(targetDis);
                        return true;
                    }
                    break;
                case State.STATE_DEAD:
                    return false;
            }
        }

        DashState state = new DashState(dashData, needUp, targetDis, type);
        state.Apply(m_BodyAni);
        ApplyState(state);
        return true;
    }

    public override bool SetDeadState(DEAD_TYPE deadType, bool bLoop = false)
    {
        // Collisions are switched off before the base class handles death; OnEnable switches them
        // back on.
        if (m_Controller)
            m_Controller.enabled = false;
        if (m_BoxCollider != null)
        {
            m_BoxCollider.enabled = false;
        }
        return base.SetDeadState(deadType, bLoop);
    }

    /// <summary>
    /// Default attack progression: NONE moves to START_ATTACK on the first frame, START_ATTACK
    /// moves to FINISH once the state reports it is finished, and the following frame returns to
    /// the move state.
    /// </summary>
    protected override void CheckAttackState()
    {
            AttackState state = m_CurrentState as AttackState;
        if (state != null)
        {
            switch (state.m_Progress)
            {
                case AttackState.AttackProgress.NONE:
                    state.m_Progress = AttackState.AttackProgress.START_ATTACK;
                    break;
                case AttackState.AttackProgress.START_ATTACK:
                    if (state.IsFinish())
                    {
                        state.m_Progress = AttackState.AttackProgress.FINISH;
                    }
                    break;
                case AttackState.AttackProgress.FINISH:
                    SetMoveState();
                    break;
            }
        }
    }

    protected override void OnFrame()
    {
        // Only the vertical speed is reset. The horizontal speed keeps the previous frame's value
        // in states whose Check method does not set it.
        m_VerticalSpeed = 0;
        if (m_CurrentState != null)
        {
            switch (m_CurrentState.ID)
            {
                case State.STATE_STAND:
                    CheckStandState();
                    break;
                case State.STATE_MOVE:
                    CheckMoveState();
                    break;
                case State.STATE_JUMP:
                    CheckJumpState();
                    break;
                case State.STATE_FALL:
                    CheckFallState();
                    break;
                case State.STATE_DEAD:
                    CheckDeadState();
                    // Dead and fly-off states add gravity here, on top of whatever their Check
                    // methods set.
                    m_VerticalSpeed += Gravicity;
                    break;
                case State.STATE_DASH:
                    CheckDashState();
                    break;
                case State.STATE_RIDING:
                    CheckRidingState();
                    break;
                case State.STATE_ATTACK:
                    CheckAttackState();
                    break;
                case State.STATE_FLY_OFF:
                    CheckEjectionState();
                    m_VerticalSpeed += Gravicity;
                    break;
            }
        }

        if (m_Controller != null && m_Controller.enabled)
        {
            // For example, a horizontal speed of 200 with a scale of 0.5 at 60 fps (delta about
            // 0.0167) moves about 1.67 units this frame.
            m_HorizontalSpeed *= m_HorSpeedScale;
            m_VerticalSpeed *= m_VerSpeedScale;
            m_MoveMotion = new Vector3(m_HorizontalSpeed, m_VerticalSpeed, 0);
            m_MoveMotion *= Time.deltaTime;
            
            // m_MoveMotion is computed even when movement is disabled, so GetCurMotion still
            // reports it.
            if (m_bEnMove)
            {
                ExcuteMotion();
            }
        }
        
        ProcessShadow();
    }

    private void ProcessShadow()
    {
        if (m_Shadow != null)
        {
            if (m_CurrentState != null )
            {
                if ((m_CurrentState.ID == State.STATE_MOVE || m_CurrentState.ID == State.STATE_STAND))
                {
                    m_Shadow.gameObject.SetActive(true);
                    return;
                }
            }
            m_Shadow.gameObject.SetActive(false);
        }
    }

    protected float Gravicity
    {
        get
        {
            if (!m_bIgnoreGravicity)
            {
                return gravicity;
            }
            return 0;
        }
    }

    protected virtual void ExcuteMotion()
    {
        // A zero vector skips Move, so the controller's isGrounded and collisionFlags keep their
        // values from the last real move.
        if (m_MoveMotion == Vector3.zero)
            return;
        m_Controller.Move(m_MoveMotion);
    }

    public Vector3 GetCurMotion()
    {
        return m_MoveMotion;
    }

    protected virtual void CheckMoveState()
    {
        m_HorizontalSpeed = MoveSpeed;
        // Gravity is used directly as a per-second vertical speed and is not accumulated, so
        // descent speed stays constant while moving or standing.
        m_VerticalSpeed = Gravicity;
    }

    protected override void CheckStandState()
    {
        m_HorizontalSpeed = 0; 
        m_VerticalSpeed = Gravicity;
    }

    protected virtual void CheckJumpState()
    {
        m_HorizontalSpeed = MoveSpeed;
        JumpState jumpState = m_CurrentState as JumpState;
        if (jumpState != null)
        {
            // Vertical speed is the jump state's speed for this frame plus gravity. When the sum
            // reaches 0 or below during JUMP_UP, the jump turns downward and yy becomes the height
            // gained since the jump started.
            m_VerticalSpeed = jumpState.CalculateJumpSpeed(m_VerSpeedScale);
            m_VerticalSpeed += Gravicity;
            switch (jumpState.m_Progress)
            {
                case JumpState.JumpProgress.JUMP_UP:
                    if (m_VerticalSpeed <= 0)
                    {
                        yy = transform.position.y - yy;
                        OnJumpDown();
                        jumpState.m_Progress = JumpState.JumpProgress.JUMP_DOWN;                        
                    }
                    break;
                case JumpState.JumpProgress.JUMP_DOWN:

                    // The down animation is applied once, after the current clip has finished
                    // playing.
                    if (m_BodyAni.IsPlayEnd() && !jumpState.m_bPlayDownAni)
                    {
                        ApplyAnimation();
                        jumpState.m_bPlayDownAni = true;
                    }

                    if (IsGround())
                    {
                        // Landing ends the jump, and xx becomes the horizontal distance covered
                        // since the jump started.
                        OnJumpFinish(false);
                        xx = transform.position.x - xx;
                    }
                    break;
            }
        }
    }

    protected virtual void OnJumpDown()
    {

    }

    protected virtual void CheckFallState()
    {
        FallState fallState = m_CurrentState as FallState;
        if (fallState != null)
        {
            m_VerticalSpeed = fallState.CalculateFallSpeed(m_VerSpeedScale);
            m_VerticalSpeed = m_VerticalSpeed + Gravicity;
            // Landing needs IsGround on two consecutive frames, because m_bIsGround holds the
            // previous frame's result. For example, frames reading false, true, true finish on the
            // third frame.
            if (fallState.m_bIsGround)
            {
                if (IsGround())
                {
                    OnFallFinish();
                }
            }
            fallState.m_bIsGround = IsGround();
        }
    }

    protected virtual void OnJumpFinish(bool bNeedFall)
    {
        SetStandState();
    }

    protected virtual void OnFallFinish()
    {
        SetStandState();
    }

    public virtual bool    IsGround()
    {
        CollisionFlags collisonFlag = m_Controller.collisionFlags;
        // Grounded means the flags are exactly Below (not Below combined with Sides) or the
        // controller reports isGrounded.
        if (collisonFlag == CollisionFlags.Below || m_Controller.isGrounded)
        {
            return true;
        }
        return false;
    }

    public float HorSpeedScale
    {
        get { return m_HorSpeedScale; }
        set { m_HorSpeedScale = value; }
    }

    public float VerSpeedScale
    {
        get { return m_VerSpeedScale; }
        set { m_VerSpeedScale = value; }
    }

    public virtual float MoveSpeed
    {
        get { return moveSpeed; }
        set { moveSpeed = value;}
    }

    protected override void OnObjectDestory()
    {
        base.OnObjectDestory();
        m_Shadow = null;
        m_Controller = null;
        // The skill controller is cleared before its reference is dropped.
        if (m_SkillController != null)
        {
            m_SkillController.Clear();
        }
        m_SkillController = null;
        m_BoxCollider = null;
    }

    /// <summary>
    /// xx and yy hold the jump's start position and are then overwritten with distances: yy at the
    /// top of the jump, xx on landing.
    /// </summary>
    private float xx;
    private float yy;

}
