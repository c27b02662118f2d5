/*
 * Power-up that bobs between minY and maxY while drifting at xSpeed, and cannot be collected until
 * a 0.5 timer from Init fires. StartFly tweens it to maxY at a target position and keeps it
 * protected until the tween ends. AbortCurrent kills that tween when a collector pulls it.
 * Collecting applies skillId to the hero with a sound.
 */
using UnityEngine;
using DG.Tweening;

public class GainItem : CollectableItem
{
    public float xSpeed;
	/// <summary>
	/// y轴方向运动
	/// </summary>
    private float m_YSpeed = 50;
    public float minY;
    public float maxY;

    public int skillId;

    public Vector3 m_FlyPos;
    protected bool m_bFlyToTargetPos;//直接飞到目标位置

    Tweener m_Tweener;

    long m_ProtectedTimer;

    protected override void Init()
    {
        m_Type = CollectType.GAIN_ITEM;
        m_bProtected = true;
        m_ProtectedTimer = TimeInfoManager.instance.AddTimer(0.5f, () =>
        {
            m_bProtected = false;
        });
    }

    protected override void OnHitPlayer()
    {
        Hero hero = Hero.GetInstance();

        if (hero != null)
        {
            hero.AddSkillEffect(skillId);
        }
        SoundManager.GetInstance().PlaySound(SoundType.CATCH_BUFF);
    }

    /// <summary>
    /// 立即飞到目标位置
    /// </summary>
    public void StartFly(Vector3 targetPos)
    {
        targetPos.y = maxY;
        m_bFlyToTargetPos = true;
        // The pending protection timer is stopped so it cannot clear m_bProtected midway through
        // this flight.
        if (m_ProtectedTimer != 0)
        {
            TimeInfoManager.instance.StopTimer(m_ProtectedTimer);
            m_ProtectedTimer = 0;
        }
        m_bProtected = true;
        // Duration falls as hero speed rises: MoveSpeed 412 gives 2.3, and 824 or more gives 1.15
        // after clamping.
        float speedFloat = (412 / Hero.GetInstance().MoveSpeed) * 2.3f;
        float speedCount = Mathf.Clamp(speedFloat, 1.15f, 2.3f);
        
        m_Tweener = transform.DOMove(targetPos, speedCount).SetEase(Ease.Linear).OnComplete(() =>
        {
            m_bFlyToTargetPos = false;
            m_bProtected = false;
        });
    }
    /// <summary>
    /// 正在飞行的过程中被吃掉
    /// </summary>
    public override void AbortCurrent()
    {
        if (m_bFlyToTargetPos)
        {
            if (m_Tweener != null && m_Tweener.IsPlaying())
            {
                m_Tweener.Kill(false);
            }
            m_bFlyToTargetPos = false;
        }
        m_bProtected = false;
    }

    protected override void OnFrame()
    {
        if (m_bFlyToTargetPos || IsFlying)
        {
            return;
        }
        Vector3 pos = transform.position;
        // Reversing at either bound keeps the item near the band; it can pass a bound by one
        // frame's step before turning.
        if (pos.y >= maxY || pos.y <= minY)
        {
            m_YSpeed = -m_YSpeed;
        }
        transform.Translate(xSpeed * Time.deltaTime, m_YSpeed * Time.deltaTime, 0);
    }
}
