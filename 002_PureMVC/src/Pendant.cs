/*
 * Attached item driven by an Animator in its loaded body. Setting card data loads the model, and
 * load completion caches the first Animator found in the body. The stand and attack methods play
 * clips by name when an Animator exists. Skill type 1 treats resultNum as a skill id and drops a
 * gain item toward 800 units ahead of the camera.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Pendant : BaseObject
{
    protected Animator m_Ani;

    public virtual void SetCardData(CardData cd)
    {
        // The AnimationObject is created once and reused when card data is set again.
        if (m_BodyAni == null)
        {
            m_BodyAni = new AnimationObject(transform, "default");
        }
        m_BodyAni.SetBody(cd.model, GeneralAnimationLabel(), true, new Func<bool>(OnBodyLoadComplete));
    }

    protected override bool OnBodyLoadComplete()
    {
        m_Ani = m_BodyAni.Body.GetComponentInChildren<Animator>();
        return base.OnBodyLoadComplete();
    }

    public virtual void PlayIdeAni()
    {
        if (m_Ani != null)
        {
            m_Ani.Play("stand");
        }
    }

    public override void PlayAttackAnimation()
    {
        if (m_Ani != null)
        {
            m_Ani.Play("attack");
        }
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        // Other skill types do nothing here.
        if (skillType == 1)
        {
            SkillData skill = GlobalFunctions.GetProxy<SkillProxy>().GetSkillData((int)resultNum);
            Vector3 drapPos = CameraController.GetInstance().transform.position;
            drapPos.Set(drapPos.x + 800, 0, 0);
            GainItemCreator drapCreator = new GainItemCreator();
            // With no bulletEffect, a random gain item is dropped; otherwise the named item is
            // dropped.
            if (string.IsNullOrEmpty(skill.bulletEffect))
            {
                drapCreator.CreateRandomGainItem(GetFirePointPosition(), GlobalFunctions.GetClipRoot(), drapPos);
            }
            else
            {
                drapCreator.CreateGainItem(skill.bulletEffect, GetFirePointPosition(), GlobalFunctions.GetClipRoot(), drapPos);
            }
        }
    }
}
