/*
 * A building that plays "appear" and then stands. Instead of being destroyed, it launches the
 * player into a cannon ejection, and it destroys itself when it leaves the view.
 */
using UnityEngine;
using System;

public class Cannon : Building {

    protected override void InitSelf()
    {
        m_BodyAni = new AnimationObject(transform, "default");
        m_BodyAni.SetBody(bodyName, string.Empty, false, OnBodyLoadComplete);
        gameObject.layer = LayerMask.NameToLayer("Building");
    }
    protected override bool OnBodyLoadComplete()
    {
        m_BodyAni.PlayAnimation("appear", false, 1, (obj)=>
        {
            SetStandState();
        });
        return base.OnBodyLoadComplete();
    }

    protected override void CheckTiggerOther(Collider other)
    {
        // Only the player is handled here; bullets, debris and tornadoes, which the base would
        // process, are ignored. m_bTouched is not set, so every player entry can launch again.
        Hero hero = Hero.GetInstance();
        if (other.CompareTag("Player"))
        {
            //骑乘状态和滑翔状态不是发射状态
            if (hero.IsRiding() || hero.IsDashing)
            {
                return;
            }
            // The hero's ejection runs in an action delayed by 0.1, while the cannon plays its
            // attack at double animation speed.
            DelayDoAction(() =>
            {
                hero.SetEjectionState(hero.ejectionData, EjectionState.EjectionType.CANNON);
            }, 0.1f);
            if (m_BodyAni != null && m_BodyAni.m_Animation != null)
            {
                m_BodyAni.m_Animation.timeScale = 2;
                PlayAttackAnimation();
            }
        }
    }

    protected override void OnExitToView()
    {
        base.OnExitToView();
        Destroy(gameObject);
    }
}
