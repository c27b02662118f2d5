/*
 * A flying companion whose skill stores its value as a riding duration and spawns a riding pickup.
 * Eating that pickup applies the duration. Entering or leaving riding swaps the body resource and
 * the fire interval.
 */
using UnityEngine;


public class AirForceOne : FlyCompanion
{
    private float m_CanRidingTime;
    

    protected override void InitSelf()
    {
        base.InitSelf();
        m_ShootTime = 0.5f;

    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        // Kept for OnEatRidingItem, which passes it to ChangeTimeRiding only when the base accepts
        // the pickup.
        m_CanRidingTime = resultNum;

        Vector3 cameraPos = CameraController.GetInstance().transform.position;
        // The pickup's target point is 0.9 screen widths to the right of the camera's x, with y
        // and z set to 0.
        cameraPos.Set(cameraPos.x + GlobalVariables.screenWidth * 0.9f, 0, 0);
        GainItemCreator creator = new GainItemCreator();
        creator.CreateGainItem("FJRidingItem", GetFirePointPosition(), GlobalFunctions.GetClipRoot(), cameraPos);
    }

    public override bool OnEatRidingItem()
    {
        bool result = base.OnEatRidingItem();
        if (result)
        {
            ChangeTimeRiding(m_CanRidingTime);
            
        }
        return result;
    }

    public override void SetRiding(bool bo)
    {
        if (bo)
        {
            // Shoots five times as often while ridden: 0.1 s between shots instead of 0.5 s.
            m_ShootTime = 0.1f;
            Hero.GetInstance().EnableBody(false);
        }
        else
        {
            m_ShootTime = 0.5f;
            Hero.GetInstance().EnableBody(true);
        }

        string aniName =  bo ? "C_S_Feiji_02" : "C_S_Feiji_01";

        // base.SetRiding runs only inside the load callback. AnimationObject.SetBody returns false
        // and never calls back when the resource equals the current one, so in that case the base
        // is not reached.
        m_BodyAni.SetBody(aniName, GeneralAnimationLabel(), m_BodyAni.GetIsLoop(), delegate()
        {
            base.SetRiding(bo);
            return true;
        });
    }


}
