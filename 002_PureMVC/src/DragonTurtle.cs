/*
 * Riding companion whose skill spawns a DragonTurtleItem ahead of the camera. Riding swaps in a
 * different body before the base riding logic runs.
 */
using UnityEngine;

public class DragonTurtle : RunningCompanion
{
    private float m_CanRidingTime = 0;

    protected override void InitSelf()
    {
        base.InitSelf();
        // Set after base.InitSelf, so base initialisation still sees the previous value.
        m_ShootTime = 0.4f;
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        m_CanRidingTime = resultNum;

        Vector3 endPos = CameraController.GetInstance().transform.position;
        // The target is 0.9 screen widths right of the camera at y 0; a camera x of 1000 and a
        // screenWidth of 1280 give x 2152.
        endPos.Set(endPos.x + GlobalVariables.screenWidth * 0.9f, 0, 0);

        GainItemCreator creator = new GainItemCreator();
        creator.CreateGainItem("DragonTurtleItem", GetFirePointPosition(), GlobalFunctions.GetClipRoot(), endPos);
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

    public override void SetRiding(bool bo)
    {
        string bodyname = bo ? "C_S_Longgui_02" : "C_S_Longgui_01";
        m_BodyAni.SetBody(bodyname, GeneralAnimationLabel(), m_BodyAni.GetIsLoop(), () =>
        {
            // base.SetRiding runs in the load callback, so riding starts only once the swapped
            // body is loaded.
            base.SetRiding(bo);
            return true;
        });

    }
}
