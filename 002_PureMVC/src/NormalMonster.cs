/*
 * Enemy that can be trodden on once per life. The first tread sends HERO_TREAD_ENEMY, and after
 * that its collisions with the hero are not passed to the base class. Reliving clears the tread
 * flag.
 */
using System;
using UnityEngine;

public class NormalMonster : Enemy
{
    private bool m_bTread;

    public override void StartRelive()
    {
        m_bTread = false;
        m_bCanTread = true;
        base.StartRelive();
    }

    protected override void InitSelf()
    {
        if (string.IsNullOrEmpty(defaultRes))
        {
            // This model is used only when no resource name was assigned.
            defaultRes = "C_Monter_Wugui_01";
        }
        m_BodyAni = new AnimationObject(transform, "default");
        m_BodyAni.SetBody(defaultRes, "stand", true, new Func<bool>(OnBodyLoadComplete));
        gameObject.layer = LayerMask.NameToLayer("Enemy");
        base.InitSelf();
        // Calling StartRelive at the end of initialization starts each instance untrodden and
        // treadable.
        StartRelive();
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

    public override bool   SetDeadState(DEAD_TYPE deadType, bool bLoop = false)
    {
        // The smash sound plays on every dead-state request, before the base class decides whether
        // to apply it.
        SoundManager.GetInstance().PlaySound(SoundType.MON_SMASH);
        return base.SetDeadState(deadType, bLoop);
    }
}
