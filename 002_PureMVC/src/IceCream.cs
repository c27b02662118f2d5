/*
 * Shows a shield whose clip name ends in the current shield count. The skill sets the count from
 * resultNum rounded up, and each DeleteOneShield call lowers it by one and plays the matching
 * clip.
 */
using UnityEngine;

public class IceCream : Pendant
{
    private int m_ShieldNum;

    private void OnEnable()
    {
        if (m_Ani)
        {
            m_Ani.Play("P_Bingjilinghudun_0" + m_ShieldNum);
        }
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        // For example, a resultNum of 2.1 gives 3 shields and plays "P_Bingjilinghudun_03".
        m_ShieldNum = Mathf.CeilToInt(resultNum);
        if (m_Ani)
        {
            m_Ani.Play("P_Bingjilinghudun_0" + m_ShieldNum);
        }
    }

    public void DeleteOneShield()
    {
        m_ShieldNum--;
        m_Ani.Play("P_Bingjilinghudun_0" + m_ShieldNum);
    }

    /// <summary>
    /// The empty overrides mean the base class never plays stand or attack clips on this Animator.
    /// </summary>
    public override void PlayIdeAni()
    {
        
    }

    public override void PlayAttackAnimation()
    {
        
    }
  
}
