/*
 * Flying companion whose skill only stores a riding time, which is applied when a riding item is
 * accepted. Fire is overridden to do nothing.
 */
using UnityEngine;

public class FirePuff : FlyCompanion
{
    public Transform m_FireEffect;
    private float m_CanRidingTime = 0;

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        m_CanRidingTime = resultNum;
    }
    
    public override bool OnEatRidingItem()
    {
    
        bool bresult = base.OnEatRidingItem();
        if (bresult) 
        {
            ChangeTimeRiding(m_CanRidingTime);
        }
        return bresult;
    }

    public override void Fire(bool bFire)
    {
    }

}
