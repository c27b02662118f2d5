/*
 * Keeps an object moving with the camera at a fixed offset, tracking a target point that is
 * recomputed each frame. In the move, jump and fall states, horizontal speed is corrected by how
 * far the object is ahead of or behind that point, so it catches up or slows down. CheckDistance
 * puts it back near the target when it strays more than 2000 units from the hero, and dropping
 * below y -500 resets it the same way. Enabling the component turns following on and enters the
 * move state.
 */
using UnityEngine;

public class FollowHeroObject : MoveObject
{
    public float offsetX;
    public float offsetY;
    public JumpData jumpData;
    public FallData fallData;

    protected Vector3 m_TargetPos;
    protected bool m_bFollow;

    void OnEnable()
    {
        m_bFollow = true;
        SetMoveState();
    }

    protected override void InitSelf()
    {
        RefreshTargetPosition();
        transform.position = m_TargetPos;
    }

    public virtual void SetCardData(CardData cd)
    {
        MoveSpeed = cd.initMoveSpeed;
        // A zero speed becomes 1, so the distance / MoveSpeed divisions in the state checks get a
        // nonzero base speed.
        MoveSpeed = MoveSpeed == 0 ? 1 : MoveSpeed;
        if (cd.skillList != null)
        {
            for (int i = 0; i < cd.skillList.Length; i++)
            {
                AddSkillEffect(cd.skillList[i]);
            }
        }
    }

    protected override void OnFrame()
    {
        // The target is refreshed before base.OnFrame so this frame's state checks use the current
        // camera position.
        RefreshTargetPosition();
        base.OnFrame();
        if (transform.position.y < -500)
        {
            // The object respawns 500 units behind the target x, at the target height.
            transform.position = new Vector3(m_TargetPos.x - 500, m_TargetPos.y, 0);
        }
    }

    protected Vector3 RefreshTargetPosition()
    {
        // Only x follows the camera; y is the absolute offsetY and z is 0.
        m_TargetPos.Set(Camera.main.transform.position.x + offsetX, offsetY, 0);
        return m_TargetPos;
    }

    protected override void CheckStandState()
    {
        base.CheckStandState();

        if(CheckDistance())
        {
            Hero _hero = Hero.GetInstance();
            if (_hero != null)
            {
                // There is no catch-up while the hero stands or is dead, or while following is
                // off.
                if (_hero.IsStanding || _hero.IsDead() || !m_bFollow)
                    return;

                float distance = GetDistanceFromTarget();
                if (distance != 0)
                {
                    SetMoveState();
                }
            }
        }
    }

    protected float GetDistanceFromTarget()
    {
        Hero _hero = Hero.GetInstance();
        if (_hero != null)
        {
            Vector3 _curentPos = transform.position;
            float _targetPos = m_TargetPos.x;
            // The result is signed: positive when the object is ahead of the target on x, negative
            // when behind. It is 0 when there is no hero.
            return _curentPos.x - _targetPos;
        }
        return 0;
    }

    protected override void CheckMoveState()
    {
        if (m_bFollow)
        {
            if (CheckDistance())
            {
                float distance = GetDistanceFromTarget();
                float cost = distance / MoveSpeed;
                // MoveSpeed * (1 - distance / MoveSpeed) reduces to MoveSpeed - distance. With
                // MoveSpeed 300, being 50 ahead gives 250 and being 50 behind gives 350.
                m_HorizontalSpeed = MoveSpeed * (1 - cost);
            }
        }
        else
        {
            m_HorizontalSpeed = MoveSpeed;
        }
        // Gravity keeps accumulating into the vertical speed while moving.
        m_VerticalSpeed += Gravicity;
    }

    protected override void CheckJumpState()
    {
        base.CheckJumpState();
        if (m_bFollow)
        {
            if (CheckDistance())
            {
                float distance = GetDistanceFromTarget();
                float cost = distance / MoveSpeed;
                m_HorizontalSpeed = MoveSpeed * (1 - cost);
            }
        }
        else
        {
            m_HorizontalSpeed = MoveSpeed;
        }
    }

    public override float MoveSpeed
    {
        get
        {
            // The effective speed is the base speed times (1 + speedUpScale) times tempUpScale,
            // e.g. 200, 0.5 and 1 give 300. The setter stores the unscaled value.
            return moveSpeed * (1+GlobalVariables.speedUpScale) * GlobalVariables.tempUpScale;
        }
        set
        {
            moveSpeed = value;
        }
    }

    protected override void CheckFallState()
    {
        if (m_bFollow)
        {
            if (CheckDistance())
            {
                float distance = GetDistanceFromTarget();
                float cost = distance / MoveSpeed;
                m_HorizontalSpeed = MoveSpeed * (1 - cost);
            }
        }
        else
        {
            m_HorizontalSpeed = MoveSpeed;
        }
        // The base fall handling is skipped on a call where the object was just teleported back.
        if (CheckDistance())
            base.CheckFallState();
    }

    protected bool CheckDistance()
    {
        Hero _hero = Hero.GetInstance();
        // Beyond 2000 units from the hero the object is repositioned and false is returned, so
        // callers skip the speed correction.
        if (_hero && Vector3.Distance(transform.position, _hero.transform.position) > 2000)
        {
            transform.position = new Vector3(m_TargetPos.x - 500, m_TargetPos.y, 0);
            return false;
        }
        return true;
    }
}
