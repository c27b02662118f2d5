/*
 * An enemy that can be stepped on once per life. Revival resets its tread flags, and entering the
 * view switches it to moving with a trail effect. Once the hero has trodden on it, further hero
 * collisions are ignored.
 */
using UnityEngine;

public class Basketball : Enemy
{
    public Transform treadEffect;       //可以被踩上特效
    public Transform moveEffect;        //移动特效

    public override void StartRelive()
    {
        // Reset before base.StartRelive so a revived basketball can be trodden again; m_bCanTread
        // makes IsCanTread true.
        m_bTread = false;
        m_bCanTread = true;
        base.StartRelive();

        if (moveEffect != null)
        {
            moveEffect.gameObject.SetActive(false);
        }
    }

    protected override void InitSelf()
    {
        defaultRes = "C_Monter_Luobu_01";
        m_BodyAni = new AnimationObject(transform, "default");
        base.InitSelf();

        // Assigned after base.InitSelf, which sets the Enemy layer, so this layer is the one that
        // stays.
        gameObject.layer = LayerMask.NameToLayer("FlyUnit_Enemy");
        StartRelive();
    }

    #region 玩家踩上
    private bool m_bTread = false;

    public override void OnHeroTread()
    {
        if (false == m_bTread)
        {
            // The flag is set before notifying, so a tread is reported only once per life. The
            // tread effect is hidden again by the action delayed by 2.0.
            m_bTread = true;
            GlobalFunctions.SendNotification("HERO_TREAD_ENEMY", this);

            if (treadEffect != null)
            {
                treadEffect.gameObject.SetActive(true);
                DelayDoAction(() =>
                {
                    treadEffect.gameObject.SetActive(false);
                }, 2.0f);
            }
        }

    }

    /// <summary>
    /// After a tread the hero can pass through without the base collision handling.
    /// </summary>
    protected override void OnEnemyCollisionHero()
    {
        if (false == m_bTread)
        {
            base.OnEnemyCollisionHero();
        }
    }

    #endregion

    #region 死亡
    public override bool SetDeadState(DEAD_TYPE deadType, bool bLoop = false)
    {
        SoundManager.GetInstance().PlaySound(SoundType.R_MONSTER_BREAK, false);
        return base.SetDeadState(deadType, bLoop);
    }
    #endregion

    #region 进入视野移动
    protected override void OnEnterToView()
    {
        base.OnEnterToView();
        SetMoveState();
        if (moveEffect != null)
        {
            moveEffect.gameObject.SetActive(true);
        }
        //隐藏视野外的飞行敌人警告
        GlobalFunctions.SendNotification("HIDE_FLY_ENEMY_WARNING");
    }
    #endregion
}
